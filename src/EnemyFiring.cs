/*
 * Drives an enemy that turns toward the player's current target and fires physics bullets at it.
 * Each frame the static FPS flags pick the target: bike first, then jeep, then helicopter, and on
 * foot only when LevelNo is 3 or less. A shot spawns the bullet at spooner, pushes it along
 * spooner's axis, plays the shared firing sound, destroys the bullet after five seconds and clears
 * isFiring; AfterTime sets isFiring again, which spaces the shots. Jeep enemies aim every
 * EnemyJeepGun object instead of turning themselves, wait 0.1 seconds between shots instead of
 * one, and skip soldier animations.
 */
using UnityEngine;
using System.Collections;

public class EnemyFiring : MonoBehaviour 
{
	/// <summary>
	/// Gate for the next shot: a shot clears it and AfterTime restores it, so nothing fires during
	/// the wait.
	/// </summary>
	public bool isFiring=true;
	
	public GameObject Target;
	
	public GameObject Helicoptor_Target;

	public GameObject JeepTarget;

	public GameObject BikeTarget;

	public GameObject Bulleteprefab;
	
	public GameObject spooner;
	
	/// <summary>
	/// Force scale for the bullet. With the negative default, the push points opposite spooner's
	/// forward axis unless the inspector changes it.
	/// </summary>
	public float Speed=-100f;
	
	/// <summary>
	/// Range used only for bike and jeep targets; helicopter and on-foot checks use their own fixed
	/// ranges.
	/// </summary>
	public float distance=50;
	public AnimatedSoldierVIEW animations;
	
	public bool fire;
	
	/// <summary>
	/// Set on the first shot and never cleared here. EnemyBulletCollision reads it to decide
	/// whether a leg hit should start the aiming animation.
	/// </summary>
	public bool firingToHero=false;
	
	public GameObject[] Enemy;

	public bool IsJeep;

	public GameObject[] EnemyGuns;
	
	public GameObject sound;

	public GameObject EnemyLookat;
	
	
	// Use this for initialization
	void Start () {
		
		// GameObject.Find returns a single scene object by name, so every enemy plays the same
		// audio source.
		sound=GameObject.Find("EnemyFiringObject");

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (IsJeep)
		{
			// Jeep enemies overwrite Speed every frame, so the inspector value does not apply to
			// them.
			Speed = 250f;
		}

		if(fire)
		{

			if (FPS.IsInBike)
			{

				if (IsJeep == true)
				{


					// The tag search covers the whole scene, so every jeep gun in it turns toward
					// the bike, not only this jeep's guns.
					EnemyGuns = GameObject.FindGameObjectsWithTag("EnemyJeepGun");
				

					for (int i =0; i < EnemyGuns.Length; i++)
					{
						EnemyGuns[i].transform.LookAt(BikeTarget.transform.position);
					}


					// A shot needs the target inside distance and the gate open; jeeps then reopen
					// the gate after 0.1 seconds.
					if(Vector3.Distance(this.gameObject.transform.position,BikeTarget.transform.position) < distance && isFiring==true)
					{
						firingToHero=true;
						spooner.transform.LookAt(BikeTarget.transform.position);
						GameObject b=Instantiate(Bulleteprefab,spooner.transform.position,spooner.transform.rotation) as GameObject;
						b.GetComponent<Rigidbody>().AddForce(spooner.transform.forward*Speed);
						sound.gameObject.transform.GetComponent<AudioSource>().Play();
										
						Destroy(b, 5);
						isFiring=false;
					
						StartCoroutine(AfterTime(0.1f));
					}
				
				
				}

				else
				{																
					transform.LookAt(BikeTarget.transform.position);
					if(Vector3.Distance(this.gameObject.transform.position,BikeTarget.transform.position) < distance && isFiring==true)
					{
						firingToHero=true;
						spooner.transform.LookAt(BikeTarget.transform.position);
						GameObject b=Instantiate(Bulleteprefab,spooner.transform.position,spooner.transform.rotation) as GameObject;
						b.GetComponent<Rigidbody>().AddForce(spooner.transform.forward*Speed);
						sound.gameObject.transform.GetComponent<AudioSource>().Play();
									
						Destroy(b, 5);
						
						// Soldiers cross-fade their first child's Animation to Firing on each shot
						// and wait a full second before the next.
						transform.GetChild(0).GetComponent<Animation>().CrossFade("Firing",0.1f);
			                
						isFiring=false;
					
						StartCoroutine(AfterTime(1f));
					}	

				}
			
			}


			else if (FPS.IsInJeep)
			{
				
				if (IsJeep == true)
				{


					EnemyGuns = GameObject.FindGameObjectsWithTag("EnemyJeepGun");
					
					
					for (int i =0; i < EnemyGuns.Length; i++)
					{
						EnemyGuns[i].transform.LookAt(JeepTarget.transform.position);
					}


					if(Vector3.Distance(this.gameObject.transform.position,JeepTarget.transform.position) < distance && isFiring==true)
					{
						firingToHero=true;
						spooner.transform.LookAt(JeepTarget.transform.position);
						GameObject b=Instantiate(Bulleteprefab,spooner.transform.position,spooner.transform.rotation) as GameObject;
						b.GetComponent<Rigidbody>().AddForce(spooner.transform.forward*Speed);
						sound.gameObject.transform.GetComponent<AudioSource>().Play();
						
						Destroy(b, 5);
						isFiring=false;
						
						StartCoroutine(AfterTime(0.1f));
					}
					
					
				}
				
				else
				{																
					transform.LookAt(JeepTarget.transform.position);
					if(Vector3.Distance(this.gameObject.transform.position,JeepTarget.transform.position) < distance && isFiring==true)
					{
						firingToHero=true;
						spooner.transform.LookAt(JeepTarget.transform.position);
						GameObject b=Instantiate(Bulleteprefab,spooner.transform.position,spooner.transform.rotation) as GameObject;
						b.GetComponent<Rigidbody>().AddForce(spooner.transform.forward*Speed);
						sound.gameObject.transform.GetComponent<AudioSource>().Play();
						
						Destroy(b, 5);
						
						transform.GetChild(0).GetComponent<Animation>().CrossFade("Firing",0.1f);
						
						isFiring=false;
						
						StartCoroutine(AfterTime(1f));
					}	
					
				}
				
			}

			else if (FPS.IsInHelicoptor)
			{

				if (IsJeep == true)
				{
					
					
					
					EnemyGuns = GameObject.FindGameObjectsWithTag("EnemyJeepGun");
					
					
					for (int i =0; i < EnemyGuns.Length; i++)
					{
						EnemyGuns[i].transform.LookAt(Helicoptor_Target.transform.position);
					}
					
					
					// Helicopters are engaged at fixed ranges that ignore distance: 200 units for
					// jeeps and 100 for soldiers.
					if(Vector3.Distance(this.gameObject.transform.position,Helicoptor_Target.transform.position) < 200 && isFiring==true)
					{
						firingToHero=true;
						spooner.transform.LookAt(Helicoptor_Target.transform.position);
						GameObject b=Instantiate(Bulleteprefab,spooner.transform.position,spooner.transform.rotation) as GameObject;
						b.GetComponent<Rigidbody>().AddForce(spooner.transform.forward*Speed);
						sound.gameObject.transform.GetComponent<AudioSource>().Play();
						
						Destroy(b, 5);
						isFiring=false;
						
						StartCoroutine(AfterTime(0.1f));
					}
					
					
				}
				
				else
				{																
					transform.LookAt(Helicoptor_Target.transform.position);
					if(Vector3.Distance(this.gameObject.transform.position,Helicoptor_Target.transform.position) < 100 && isFiring==true)
					{
						firingToHero=true;
						spooner.transform.LookAt(Helicoptor_Target.transform.position);
						GameObject b=Instantiate(Bulleteprefab,spooner.transform.position,spooner.transform.rotation) as GameObject;
						b.GetComponent<Rigidbody>().AddForce(spooner.transform.forward*Speed);
						sound.gameObject.transform.GetComponent<AudioSource>().Play();
						
						Destroy(b, 5);
						
						transform.GetChild(0).GetComponent<Animation>().CrossFade("Firing",0.1f);
						
						isFiring=false;
						
						StartCoroutine(AfterTime(1f));
					}	

				}					
			}


			else if(PlayerPrefs.GetInt("LevelNo") <= 3 )
			{			
				transform.LookAt(Target.transform.position);
				if(Vector3.Distance(this.gameObject.transform.position,Target.transform.position) < 50 && isFiring==true)
				{
					firingToHero=true;
				
					spooner.transform.LookAt(Target.transform.position);
					GameObject b=Instantiate(Bulleteprefab,spooner.transform.position,spooner.transform.rotation) as GameObject;
					b.GetComponent<Rigidbody>().AddForce(spooner.transform.forward*Speed);
					sound.gameObject.transform.GetComponent<AudioSource>().Play();

					Destroy(b, 5);
					
					if(!IsJeep){
					transform.GetChild(0).GetComponent<Animation>().CrossFade("Firing",0.1f);

					}
					isFiring=false;
				
					StartCoroutine(AfterTime(1f));
				}
			}
		}
			
		
			
			// Runs after the firing branches, so while fire is off, soldiers return to Idle every
			// frame.
			if(!fire)
			{
				if(!IsJeep){
				transform.GetChild(0).GetComponent<Animation>().CrossFade("Idle",0.1f);

				}
			}
		
	}

	
	 IEnumerator AfterTime(float t)
    {
        yield return new WaitForSeconds(t);
        // Reopens the gate. Each shot starts one coroutine, so shots are spaced by at least t
        // seconds.
        isFiring=true;

    }
}
