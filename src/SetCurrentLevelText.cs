/*
 * Shows the loaded scene's build index plus one, so index 0 shows 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetCurrentLevelText : MonoBehaviour {
	
	void Start () {

		gameObject.GetComponent<Text> ().text = (Application.loadedLevel + 1).ToString ();
	
	}
		
}
