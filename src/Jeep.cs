/*
 * Chooses this object's hoMove path from the saved LevelNo, enables it paused, and starts the ride
 * when another script sets the static ContinueAnimation flag. On that frame Update resumes the
 * path, plays the jeep camera's audio, sets the FPS jeep and vehicle flags, turns off
 * FirstPersonController and hands the view to the shoot camera.
 */
using UnityEngine;
using System.Collections;

public class Jeep : MonoBehaviour {

	public GameObject JeepCamera;
	public GameObject ShootCamera;
	public static bool ContinueAnimation = false;

	public PathManager [] WayPoints;


	void Start () {

		// Levels 7 to 9 map to WayPoints 0 to 2, so level 8 uses WayPoints[1].
		if (PlayerPrefs.GetInt ("LevelNo") >= 7 && PlayerPrefs.GetInt ("LevelNo") <= 9 ){
			transform.GetComponent <hoMove>().pathContainer = WayPoints[PlayerPrefs.GetInt ("LevelNo")-7];
		}

		if (PlayerPrefs.GetInt ("LevelNo") >= 13 ) {
			switch(PlayerPrefs.GetInt ("LevelNo")){
			case 13: transform.GetComponent <hoMove>().pathContainer =WayPoints[3];break;
			case 14: transform.GetComponent <hoMove>().pathContainer =WayPoints[4];break;
			case 15: transform.GetComponent <hoMove>().pathContainer =WayPoints[5];break;
			}
		}

		transform.GetComponent <hoMove>().enabled = true;
		transform.GetComponent <hoMove>().Pause();
	}
	void Update(){
		if (ContinueAnimation ) {
			transform.GetComponent <hoMove>().Resume();
			JeepCamera.gameObject.GetComponent<AudioSource> ().Play ();
			this.JeepCamera.gameObject.GetComponent<Camera>().enabled=true;
			FPS.IsInJeep = true;
			FPS.FirstPersonController = false;
			ContinueAnimation=false;
			FPS.IsInVehicle=true;
			this.JeepCamera.gameObject.GetComponent<Camera>().enabled=false;
			this.ShootCamera.gameObject.GetComponent<Camera>().enabled=true;
			StartCoroutine ( AfterTime(4)  );

		}
	}

	IEnumerator AfterTime (float t) 
	{
		yield return new WaitForSeconds(t);
		
		
	}
}
