/*
 * When a collider tagged Bike or Jeep enters this trigger, it marks the player as out of that
 * vehicle. It also stores area 1 or 2 in levelSelection's static state, requests a location
 * switch, turns off the vehicle's cameras, and hides the FPS crosshairs and the matching fire
 * button. HeroFPS must be assigned and carry an FPS component.
 */
using UnityEngine;

public class area : MonoBehaviour {
	
	public GameObject HeroFPS;

		void Start () {
		
		}
	

		void Update () {
	
		}
	

	void OnTriggerEnter (Collider col)
	
	{
		// Each tag is checked on its own, so a collider with neither tag changes nothing.
		if (col.GetComponent<Collider> ().tag == "Bike") {

			FPS.IsInVehicle = false;
			levelSelection.CurrentArea = 1;
			FPS.IsInBike = false;
			Debug.Log("colide bike");
			col.gameObject.GetComponent<Bike>().BikeCamera.gameObject.GetComponent<Camera>().enabled = true;
			col.gameObject.GetComponent<Bike>().ShootCamera.gameObject.GetComponent<Camera>().enabled = false;
			// This clears a flag reached through the Bike type, so it applies to every bike, not
			// only the one that entered.
			Bike.ContinueAnimation = false;
			col.gameObject.GetComponent<Bike>().BikeCamera.gameObject.GetComponent<Camera>().enabled = false;
			levelSelection.switchLocation = true;
			HeroFPS.gameObject.GetComponent<FPS>().CrossHairWhite.gameObject.SetActive(false);
			HeroFPS.gameObject.GetComponent<FPS>().CrossHairRed.gameObject.SetActive(false);
			HeroFPS.gameObject.GetComponent<FPS>().BikeFireButton.gameObject.SetActive(false);

		}



	if (col.GetComponent<Collider> ().tag == "Jeep") {

			FPS.IsInVehicle = false;
			levelSelection.CurrentArea = 2;
			FPS.IsInJeep = false;
						Debug.Log("colide jeep");
						col.gameObject.GetComponent<Jeep> ().JeepCamera.gameObject.GetComponent<Camera> ().enabled = true;
						col.gameObject.GetComponent<Jeep> ().ShootCamera.gameObject.GetComponent<Camera> ().enabled = false;
						Jeep.ContinueAnimation = false;
						col.gameObject.GetComponent<Jeep> ().JeepCamera.gameObject.GetComponent<Camera> ().enabled = false;
						levelSelection.switchLocation = true;
						HeroFPS.gameObject.GetComponent<FPS> ().CrossHairWhite.gameObject.SetActive (false);
						HeroFPS.gameObject.GetComponent<FPS> ().CrossHairRed.gameObject.SetActive (false);
						HeroFPS.gameObject.GetComponent<FPS>().JeepFireButton.gameObject.SetActive(false);
				}




		

		
	}
}
