/*
 * Binds the object's hoMove component to a path chosen by the saved LevelNo and holds it paused.
 * Once another script sets the static ContinueAnimation flag, each frame resumes the path, sets
 * the FPS vehicle flags, keeps the bike camera's audio playing and leaves rendering to the shoot
 * camera. Four seconds later, a coroutine clears the flag.
 */
using UnityEngine;
using System.Collections;

public class Bike : MonoBehaviour {
	
	public GameObject BikeCamera;
	
	public GameObject ShootCamera;
	
	public PathManager[] WayPoints;
	
	public static bool ContinueAnimation=false;
	// Use this for initialization

	void Start () {
		
		// Levels 10 to 12 map to WayPoints 0 to 2 by subtracting 10; for example, level 11 uses
		// index 1.
		if(PlayerPrefs.GetInt ("LevelNo")>=10 && PlayerPrefs.GetInt ("LevelNo")<=12)
		{
			transform.GetComponent<hoMove>().pathContainer=WayPoints[PlayerPrefs.GetInt ("LevelNo")-10];
		}
		
		if(PlayerPrefs.GetInt ("LevelNo")>=13)
		{
			// Levels 13 to 15 take indices 3 to 5. For levels above 15 no case matches, so the
			// path set in the inspector stays.
			switch(PlayerPrefs.GetInt ("LevelNo"))
			{
			case 13:transform.GetComponent<hoMove>().pathContainer=WayPoints[3];break;
			case 14:transform.GetComponent<hoMove>().pathContainer=WayPoints[4];break;
			case 15:transform.GetComponent<hoMove>().pathContainer=WayPoints[5];break;
			}
		}
		
		transform.GetComponent<hoMove>().enabled = true;
		// Enabling and pausing at once leaves the mover waiting at the path start until Update
		// resumes it.
		transform.GetComponent<hoMove>().Pause();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(ContinueAnimation)
		{
			transform.GetComponent<hoMove>().Resume();
			FPS.IsInBike=true;
			if (!BikeCamera.gameObject.GetComponent<AudioSource>().isPlaying)
				BikeCamera.gameObject.GetComponent<AudioSource>().Play();
			BikeCamera.gameObject.GetComponent<Camera>().enabled=true;
			FPS.IsInVehicle=true;
			BikeCamera.gameObject.GetComponent<Camera>().enabled=false;
			ShootCamera.gameObject.GetComponent<Camera>().enabled=true;
			// A new coroutine starts on each frame the flag is set, and each one clears the flag
			// after the delay.
			StartCoroutine(AfterTime(4.0f));
		}
		
	}
	
	 IEnumerator AfterTime(float t)
    {
        yield return new WaitForSeconds(t);
        ContinueAnimation=false;

    }
}
