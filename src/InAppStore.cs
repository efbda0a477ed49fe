/*
 * Starts billing; a paid purchase of one fixed product ID saves the int Ads as 1.
 */
using UnityEngine;

public class InAppStore : MonoBehaviour {

	public void SoomlaInitializer(){
		Billing.Initialize ();
	}

	public void purchaseInApp(string itemId){
		if (Billing.Purchase (itemId) && itemId == "ralmedex.wswc.removeads") {
			PlayerPrefs.SetInt ("Ads", 1);
			PlayerPrefs.Save ();
		}
	}
}
