/*
 * Fires the hero's bullets while the fire flag is set, taking the spawn point, muzzle flash and
 * sound from the vehicle flags, or on foot from the selected gun. Fire(int) sets the flag, and
 * Update spawns one bullet each time the static isFiring gate is open. AfterTime reopens the gate
 * after a delay set per weapon. Ammo is kept in the static TotalBullets and copied to
 * FPS.CurrentBullet after each shot, and running out pauses the game once.
 */
using UnityEngine;
using System.Collections;

public class PlayerFiring : MonoBehaviour {

	public GameObject Target;
	public GameObject Bulleteprefab;
	public GameObject spooner;
	public GameObject spoonerHelicoptor;
	public GameObject spoonerJeep;
	public GameObject spnoorBike;
	public AnimatedSoldierVIEW animations;
	public bool fire;
	/// <summary>
	/// Static and shared: Start fills it from the level table plus saved bullets, and each shot
	/// lowers it by one.
	/// </summary>
	public static int TotalBullets;
	public GameObject HelicoptorCamera;
	public GameObject JeepCamera;
	public GameObject BikeCamera;
	public GameObject HeroCamera;
	public AudioClip sniper;
	public AudioClip miniMachine;
	public GameObject[] MuzzelFlash;
	public GameObject rollingMachine;
	/// <summary>
	/// Static gate between shots: each spawn clears it and AfterTime sets it again. Start reopens
	/// it because static values outlive a scene reload.
	/// </summary>
	public static bool isFiring = true;
	/// <summary>
	/// Scales the spawner's forward vector for AddForce; the default of -100 pushes the bullet
	/// along the spawner's backward axis.
	/// </summary>
	public float Speed = -100.0f;
	// Use this for initialization
	void Start () {
		isFiring = true;
		fire = false;
		TotalBullets = 0;
		// LevelNo is 1-based, so level 3 reads GunBullets[2]. Saved bullets are added only when at
		// least one is stored, e.g. 30 + 5 gives 35.
		TotalBullets = levelSelection.GunBullets [PlayerPrefs.GetInt ("LevelNo")-1];
		if (PlayerPrefs.GetInt ("bullets") >= 1) {
			TotalBullets +=PlayerPrefs.GetInt ("bullets");
		}
		FPS.CurrentBullet = TotalBullets;
	}


	void Update () {
		if (fire) {
			if (isFiring) {
				// The vehicle flags are checked in the order helicopter, jeep, bike, so if more
				// than one is set the first wins. Each vehicle has its own spawner and MuzzelFlash
				// slot: 2, 3 and 4.
				if (FPS.IsInHelicoptor){
					GameObject BulleteInstance = Instantiate (Bulleteprefab, spoonerHelicoptor.transform.position, spoonerHelicoptor.transform.rotation) as GameObject; //Clone the gameObject Bullet. 
					BulleteInstance.GetComponent<Rigidbody>().AddForce(spoonerHelicoptor.transform.forward* Speed);
					BulleteInstance.gameObject.GetComponent<EnemyBulletCollision>().FireFromHero = 1;
					// Each bullet is destroyed after 10 seconds whether it hit anything or not.
					Destroy (BulleteInstance, 10);
					isFiring = false;
					MuzzelFlash [2].gameObject.SetActive (true);
					StartCoroutine(MuzzelFlashTime(0.2f));
					// A 0.001 s delay lets the helicopter gun fire about once per frame.
					// WaitForSeconds counts scaled time, so the gate stays shut while
					// Time.timeScale is 0.
					StartCoroutine (AfterTime (0.001f));
					TotalBullets --;
					// Only the helicopter branch plays this animation; it stops when fire turns
					// false.
					rollingMachine.gameObject.GetComponent<Animation>().Play ();
					if (!HelicoptorCamera.gameObject.GetComponent<AudioSource>().isPlaying) {
						HelicoptorCamera.gameObject.GetComponent<AudioSource>().Play();
					}
					FPS.CurrentBullet = TotalBullets;
					// Out of ammo: freezing Time.timeScale and setting RewardedVideoSeen makes
					// this pause happen only while that flag is false.
					if(TotalBullets <= 0 && !FPS.RewardedVideoSeen){
						Time.timeScale = 0;
						TotalBullets = 0;
						FPS.RewardedVideoSeen =true;
					}
				
				}


				else if (FPS.IsInJeep){
					GameObject BulleteInstance = Instantiate (Bulleteprefab, spoonerJeep.transform.position, spoonerJeep.transform.rotation) as GameObject; //Clone the gameObject Bullet. 
					BulleteInstance.GetComponent<Rigidbody>().AddForce(spoonerJeep.transform.forward* Speed);
					BulleteInstance.gameObject.GetComponent<EnemyBulletCollision>().FireFromHero = 1;
					Destroy (BulleteInstance, 10);
					isFiring = false;
					MuzzelFlash [3].gameObject.SetActive (true);
					StartCoroutine(MuzzelFlashTime(0.2f));
					StartCoroutine (AfterTime (0.1f));
					TotalBullets --;

					if (!JeepCamera.gameObject.GetComponent<AudioSource>().isPlaying) {
						JeepCamera.gameObject.GetComponent<AudioSource>().Play();
					}

					FPS.CurrentBullet = TotalBullets;
					if(TotalBullets <= 0 && !FPS.RewardedVideoSeen){

						JeepCamera.gameObject.GetComponent<AudioSource>().Pause();

						Time.timeScale = 0;
						TotalBullets = 0;
						FPS.RewardedVideoSeen =true;
					}

				}

				else if (FPS.IsInBike){
					GameObject BulleteInstance = Instantiate (Bulleteprefab, spnoorBike.transform.position, spnoorBike.transform.rotation) as GameObject; //Clone the gameObject Bullet. 
					BulleteInstance.GetComponent<Rigidbody>().AddForce(spnoorBike.transform.forward* Speed);
					BulleteInstance.gameObject.GetComponent<EnemyBulletCollision>().FireFromHero = 1;
					Destroy (BulleteInstance, 10);
					isFiring = false;
					MuzzelFlash [4].gameObject.SetActive (true);
					StartCoroutine(MuzzelFlashTime(0.2f));
					StartCoroutine (AfterTime (0.1f));
					TotalBullets --;

					if (!BikeCamera.gameObject.GetComponent<AudioSource>().isPlaying) {
						BikeCamera.gameObject.GetComponent<AudioSource>().Play();
					}

					FPS.CurrentBullet = TotalBullets;
					if(TotalBullets <= 0 && !FPS.RewardedVideoSeen){

			
						Time.timeScale = 0;
						TotalBullets = 0;
						FPS.RewardedVideoSeen =true;
					}
					
				}

				else{
				// On foot, gun 0 uses MuzzelFlash[1], a 1 s cooldown and the sniper clip. Gun 1
				// uses MuzzelFlash[0], 0.2 s and miniMachine. Any other value fires nothing.
				if (GunSelectionInGame.CurrentSelectedGun == 0) {
					GameObject BulleteInstance = Instantiate (Bulleteprefab, spooner.transform.position, spooner.transform.rotation) as GameObject; //Clone the gameObject Bullet. 
					BulleteInstance.GetComponent<Rigidbody>().AddForce(spooner.transform.forward* Speed);
					BulleteInstance.gameObject.GetComponent<EnemyBulletCollision>().FireFromHero = 1;
					Destroy (BulleteInstance, 10);
					isFiring = false;
					MuzzelFlash [1].gameObject.SetActive (true);
					StartCoroutine(MuzzelFlashTime(0.1f));
					StartCoroutine (AfterTime (1f));
					HeroCamera.gameObject.GetComponent<AudioSource>().clip = sniper;
					if (!HeroCamera.gameObject.GetComponent<AudioSource>().isPlaying) {
						HeroCamera.gameObject.GetComponent<AudioSource>().Play();
					}
					TotalBullets --;
					FPS.CurrentBullet = TotalBullets;
					if(TotalBullets <= 0 && !FPS.RewardedVideoSeen){
						Time.timeScale = 0;
						TotalBullets = 0;
						FPS.RewardedVideoSeen =true;
					}
				}
				else if (GunSelectionInGame.CurrentSelectedGun == 1) {
					GameObject BulleteInstance = Instantiate (Bulleteprefab, spooner.transform.position, spooner.transform.rotation) as GameObject; //Clone the gameObject Bullet. 
					BulleteInstance.GetComponent<Rigidbody>().AddForce(spooner.transform.forward* Speed);
					Destroy (BulleteInstance, 10);
					isFiring = false;
					MuzzelFlash [0].gameObject.SetActive (true);
					StartCoroutine(MuzzelFlashTime(0.2f));
					StartCoroutine (AfterTime (0.2f));
					TotalBullets --;
					HeroCamera.gameObject.GetComponent<AudioSource>().clip = miniMachine;

					if (!HeroCamera.gameObject.GetComponent<AudioSource>().isPlaying) {
						HeroCamera.gameObject.GetComponent<AudioSource>().Play();
					}

					FPS.CurrentBullet = TotalBullets;
					if(TotalBullets <= 0 && !FPS.RewardedVideoSeen){
						Time.timeScale = 0;
						FPS.RewardedVideoSeen =true;
					}
				}

				} 
			} else {
				// Also reached while waiting out the cooldown, so the shared button flag is
				// cleared then too.
				TouchInput.IsButtonPressed = false;
			}
		} else {
			TouchInput.IsButtonPressed = false;
			rollingMachine.gameObject.GetComponent<Animation>().Stop ();
		}
	}
	IEnumerator AfterTime(float t)
	{
		yield return new WaitForSeconds (t);
		isFiring = true;
	}

	/// <summary>
	/// Hides all five flashes whichever one was shown, so MuzzelFlash needs at least five entries.
	/// </summary>
	IEnumerator MuzzelFlashTime(float t)
	{
		yield return new WaitForSeconds (t);
		MuzzelFlash [0].gameObject.SetActive (false);
		MuzzelFlash [1].gameObject.SetActive (false);
		MuzzelFlash [2].gameObject.SetActive (false);
		MuzzelFlash [3].gameObject.SetActive (false);
		MuzzelFlash [4].gameObject.SetActive (false);
	}

	
	/// <summary>
	/// 1 starts firing and any other value stops it; Update reads the flag every frame.
	/// </summary>
	public void Fire(int F)
	{
		if (F == 1) {
			fire = true;
		}
		if (F != 1) {
			fire = false;
		}

	}

}
