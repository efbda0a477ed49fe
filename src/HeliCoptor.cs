/*
 * Picks this object's hoMove path from the saved LevelNo, holds it paused at a fixed rotation, and
 * starts the ride when another script sets the static ContinueAnimation flag. On that frame Update
 * sets the FPS helicopter and vehicle flags, plays audio and animation, resumes the path and
 * switches from the main camera to the shoot camera. Trigger callbacks keep JoyStick.IsInHeliArea
 * true while the Hero-tagged collider is inside.
 */
using UnityEngine;
using System.Collections;

public class HeliCoptor : MonoBehaviour {
	public GameObject Hero ;
	public static bool ContinueAnimation = false;

	public int WayPointArea=0;
	public PathManager [] WayPoints;

	public GameObject HeliMainCamera;
	public GameObject ShootCamera;

	void Start () {
		// Levels 4 to 6 map to WayPoints 0 to 2, so level 5 uses WayPoints[1].
		if (PlayerPrefs.GetInt ("LevelNo") >= 4 && PlayerPrefs.GetInt ("LevelNo") <= 6 ) {
			Debug.Log("heli missions");
			transform.GetComponent <hoMove>().pathContainer =WayPoints[PlayerPrefs.GetInt ("LevelNo")-4];
		}
		// Levels 13 to 15 reuse WayPoints 3 to 5, and other levels keep whatever path hoMove
		// already has.
		if (PlayerPrefs.GetInt ("LevelNo") >= 13 ) {
			switch(PlayerPrefs.GetInt ("LevelNo")){
			case 13: transform.GetComponent <hoMove>().pathContainer =WayPoints[3];break;
			case 14: transform.GetComponent <hoMove>().pathContainer =WayPoints[4];break;
			case 15: transform.GetComponent <hoMove>().pathContainer =WayPoints[5];break;
			}
		}

		transform.GetComponent <hoMove>().onStart = true;
		transform.GetComponent <hoMove>().Pause();
		this.gameObject.transform.rotation=Quaternion.Euler(360,178.5746f,-1.351782e-08f);
	
	}
	
	void FixedUpdate(){
	


	}

	void Update(){
		if (ContinueAnimation ) {
			FPS.IsInHelicoptor=true;
			HeliMainCamera.gameObject.GetComponent<AudioSource>().Play();
			transform.GetComponent<hoMove>().Resume();
			transform.GetComponent<Animation>().Play ();
			this.HeliMainCamera.gameObject.GetComponent<Camera>().enabled=true;
			// Cleared here so the ride setup runs once per request.
			ContinueAnimation=false;
			FPS.IsInVehicle=true;
			WayPointArea=1;
			this.HeliMainCamera.gameObject.GetComponent<Camera>().enabled=false;
			this.ShootCamera.gameObject.GetComponent<Camera>().enabled=true;
			StartCoroutine ( AfterTime(4)  );
		}
		else if (!FPS.IsInHelicoptor){
			// Stops the animation every frame until the ride starts.
			transform.GetComponent <Animation>().Stop ();
		}


	}
	void OnTriggerStay (Collider other){
		if ((other.tag == "Hero"))
		{
		JoyStick.IsInHeliArea=true;
		}
	}
	void OnTriggerExit (Collider other){
		if ((other.tag == "Hero"))
		{
			JoyStick.IsInHeliArea=false;
		}
	}


	public void Move(){



	
		
		
	}
	
	IEnumerator AfterTime (float t) 
	{
		yield return new WaitForSeconds(t);


	}


	public void GameOver(){
		
		FPS.failed=true; 

	}	
	
	
	
	
	
}
