/*
 * Handles a bullet's trigger contacts. On touching a "del" object it removes itself. On touching
 * the player or a player vehicle, it removes itself, subtracts damage from that target's Health
 * and rescales the "HealthBar" UI to match. Only a hit on "Hero" also plays the hit animation.
 */
using UnityEngine;


public class heroBullerCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
			if(col.GetComponent<Collider>().tag == "del")
			{
				// Destroy takes effect at the end of the frame, so the tag checks below still run.
				Destroy(gameObject);
			}

		
		if (col.GetComponent<Collider>().tag == "Hero")
		{
				Destroy (gameObject);
				col.GetComponent<Collider> ().GetComponent<Health> ().health -= 5f;
		// The bar's width is health out of 100; for example, 100 minus 5 gives 0.95.
		GameObject.Find ("HealthBar").GetComponent<RectTransform> ().localScale = new Vector3 (col.GetComponent<Collider> ().GetComponent<Health> ().health / 100, 1, 1);
				FindObjectOfType<ShowHitAnimation> ().Show ();
		}
		else if (col.GetComponent<Collider>().tag == "Helicoptor") {
			Destroy (gameObject);
			// Vehicles take 10 per hit, twice the on-foot damage.
			col.GetComponent<Collider> ().GetComponent<Health> ().health -= 10f;
			GameObject.Find ("HealthBar").GetComponent<RectTransform> ().localScale = new Vector3 (col.GetComponent<Collider> ().GetComponent<Health> ().health / 100, 1, 1);
			Debug.Log ("Helicoptor");
				
		} 
		else if (col.GetComponent<Collider>().tag == "Jeep") {
			Debug.Log ("Jeep");
			Destroy (gameObject);
			col.GetComponent<Collider> ().GetComponent<Health> ().health -= 10f;
			GameObject.Find ("HealthBar").GetComponent<RectTransform> ().localScale = new Vector3 (col.GetComponent<Collider> ().GetComponent<Health> ().health / 100, 1, 1);
			Debug.Log ("Helicoptor");
				
		}
		else if (col.GetComponent<Collider>().tag == "Bike") {
			Debug.Log ("Jeep");
			Destroy (gameObject);
			col.GetComponent<Collider> ().GetComponent<Health> ().health -= 10f;
			GameObject.Find ("HealthBar").GetComponent<RectTransform> ().localScale = new Vector3 (col.GetComponent<Collider> ().GetComponent<Health> ().health / 100, 1, 1);
			Debug.Log ("Helicoptor");
				
		}
		}
}
