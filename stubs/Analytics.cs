// Stand-in for the AGameUtils helper plug-in and the Google Analytics plug-in: nothing is sent; an event
// is logged by its name, and the store's page is only asked of Application.OpenURL.
using UnityEngine;

public static class AGameUtils
{
	public static void initAnalytics()
	{
		if (GoogleAnalytics.instance != null) return;
		var go = new GameObject("GoogleAnalytics");
		Object.DontDestroyOnLoad(go);
		GoogleAnalytics.instance = go.AddComponent<GoogleAnalytics>();
	}

	public static void moreAppsLink()
	{
		Application.OpenURL("market://search?q=pub:DEVELOPER_NAME");
	}
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public void SendEvent(GameAnalytics_Events analyticsEvent)
	{
		Debug.Log("Analytics event: " + analyticsEvent);
	}
}
