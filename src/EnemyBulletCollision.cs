/*
 * Destroys the bullet it sits on when its trigger meets a ProtectorWall or EnemyCollider. An
 * EnemyCollider hit also lowers Health according to the part struck, while an EnemyJeep loses 25
 * health without the bullet being removed. Head and body hits damage the collider's parent, and
 * other hits damage the collider itself.
 */
using UnityEngine;

public class EnemyBulletCollision : MonoBehaviour {
	
	public int FireFromHero=0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	RaycastHit hit;
	Vector3 sphereCastPosition = gameObject.transform.position;
	
	if (Physics.SphereCast (sphereCastPosition, 10, transform.forward, out hit, 1))
	{
	if(hit.collider.tag=="EnemyCollider")
	{
		
		}
	}
	}
	
	
		void OnTriggerEnter (Collider col) {
	
		if (col.GetComponent<Collider>().tag == "ProtectorWall") 
		{
			Destroy (gameObject);
		}
		
    	if (col.GetComponent<Collider>().tag == "EnemyCollider") {
		
			// Unity defers Destroy to the end of the frame, so the damage code below still runs
			// for this hit.
			Destroy(gameObject);
			
			if(col.GetComponent<Collider>().name.Contains("Head"))
			{
			
				Debug.Log("Hits on Head");
				col.transform.parent.GetComponent<Health>().health-=50;
			}
			else if(col.GetComponent<Collider>().name.Contains("Body"))
			{
				Debug.Log("Hits on Body");
				col.transform.parent.GetComponent<Health>().health-=50;
			}
			else
			{
				Debug.Log("Hits on Leg");
				if(GunSelectionInGame.CurrentSelectedGun==0)
				{
					// With gun index 0 selected, a leg hit subtracts the whole current health and
					// brings it to zero; other guns take 50.
					col.transform.GetComponent<Health>().health -= col.transform.GetComponent<Health>().health;
				}
				else
				{
					col.transform.GetComponent<Health>().health-=50;
				}
				
				// An enemy not yet shooting at the hero switches its first child's animation to
				// aiming when hit.
				if(!col.transform.GetComponent<EnemyFiring>().firingToHero)
				col.transform.GetChild(0).gameObject.transform.GetComponent<Animation>().CrossFade("Rifle_Aiming_Stand",0.1f);
				
			}
		}
		else if (col.GetComponent<Collider>().tag == "EnemyJeep") {
		
			col.transform.GetComponent<Health> ().health -= 25f;

		}
		
		
	}
}
