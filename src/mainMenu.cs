/*
 * Runs the main menu. On wake it starts rewarded video, analytics and, once per process, the
 * store. It shows a top banner while the Ads preference is 0, which is also its value when unset.
 * Button callbacks play a click sound, then load level selection, open more apps, quit, close the
 * exit dialog or buy ad removal.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
	public GameObject removeAds;
	public InAppStore inAppStore;
	public GameObject exitdialog;
	public static bool fromMainMenu;
	public static bool firstTime = false;

	void Awake(){
		MoPubAndroid.initializeRewardedVideo ();
		AGameUtils.initAnalytics();
		inAppStore = transform.GetComponent<InAppStore>();
		// firstTime is static, so the store initializer runs only on the first Awake even if this
		// scene is loaded again.
		if (!firstTime) {
			firstTime = true;
			inAppStore.SoomlaInitializer ();
		}
		MoPubAndroid.initializeRewardedVideo ();
		if (PlayerPrefs.GetInt ("Ads") == 0) {
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.Top);

		}
	}
	void OnEnable(){
	if (PlayerPrefs.GetInt ("Ads") == 0) {
			MoPubAds.hideBanner (false);
		
		}
	}
	// Use this for initialization
	void Start () {

		Time.timeScale = 1;
	
	
	}
	
	// Update is called once per frame
	void Update () {

	// Checked every frame, so the remove-ads button disappears as soon as the preference turns to
	// 1.
	if (PlayerPrefs.GetInt ("Ads") == 1 && removeAds.activeSelf) {
			removeAds.SetActive (false);
		
		}

	if (Input.GetKeyDown(KeyCode.Escape))
	{
			exitdialog.SetActive(true);
	}
	}
	
	public void Play()
	{
		fromMainMenu = true;
		gameObject.GetComponent<AudioSource>().Play();
			Application.LoadLevel("LevelSelection");
	}
	public void OnMore()
	{
		gameObject.GetComponent<AudioSource>().Play();
		AGameUtils.moreAppsLink();
	}

	public void OnYes()
	{
		gameObject.GetComponent<AudioSource>().Play();
		Application.Quit();
	}

	public void OnNo()
	{
		gameObject.GetComponent<AudioSource>().Play();
		exitdialog.SetActive(false);
		
	}

	public void OnRemoveAds()
	{
		inAppStore.purchaseInApp("ralmedex.wswc.removeads");

	}

}
