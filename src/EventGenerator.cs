/*
 * Sends the dropdown's selected index to GoogleAnalytics as a GameAnalytics_Events value.
 */
using UnityEngine;
using MB = MiniJSON.Json;
using UnityEngine.UI;
public class EventGenerator : MonoBehaviour {

	public Dropdown dd;

	public void SelectedCurrentValue()
	{
		GoogleAnalytics.instance.SendEvent ((GameAnalytics_Events)dd.value);

	}

}
