/*
 * Runs one level's HUD and flow. Start reads the saved level number, picks which vehicles exist,
 * resets the shared static flags and freezes time until Begin restarts it. Each frame, Update
 * reads static flags that other components write (Health sets failed and RewardedVideoSeen,
 * FiringPoint sets the vehicles' ContinueAnimation, ZoomButton.IsZoom,
 * GunSelectionInGame.CurrentSelectedGun) and toggles buttons, crosshairs, the camera and the
 * raycast components to match; later blocks in Update override earlier ones. Awake and OnEnable
 * set up the MoPub rewarded video, whose reward refills bullets and health and clears the failure.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPS : MonoBehaviour
{

	/// <summary>
	/// Health reads this when the hero's health reaches zero: true offers the rewarded video, false
	/// fails the level at once. Only restart and RewardedVideoCompleted write it, both to false,
	/// and as a static it keeps that value across scene loads.
	/// </summary>
	public static bool showUserREWARDEDVideo=true;
	public GameObject Scope;
	public GameObject CrossHairWhite;
	public GameObject camera;
	public GameObject CrossHairRed;
	public GameObject Zoom;
	public GameObject Fire;
	public GameObject JoyStic;
	public GameObject BeginDilouge;
	public GameObject Resume;
	public GameObject PauseButton;
	public GameObject PauseDilouge;
	public GameObject CompleteDilouge;
	public GameObject FaildDilouge;
	public GameObject GunChnageButton;
	public GameObject runButton;
	public GameObject[] Gun;
	public GameObject FirstPerosnEnableButton;
	public GameObject RewardedVideoSeenDialouge;
	public GameObject hero;
	public GameObject HelicoptorFireButton;
	public GameObject JeepFireButton;
	public GameObject BikeFireButton;
	public GameObject TimesUpSprite;
	public GameObject GameOverSprite;

	/// <summary>
	/// These statics outlive a scene load and are written by other components, which is why Start
	/// and restart reset them.
	/// </summary>
	public static bool FirstPersonController = false;
	public static bool FirstPersonenabler = false;
	public static bool IsInHelicoptor = false;
	public static bool IsInJeep = false;
	public static bool IsInBike = false;
	public static bool WasInArea = false;
	public static bool running = false;
	public static bool IsEnemyFront = false;
	/// <summary>
	/// Starts true; the first frame that sees RewardedVideoSeen checks once for a loaded video and
	/// clears it.
	/// </summary>
	bool checkRewardedVideoSeen = true;
	public static bool failed = false;
	public static bool RewardedVideoSeen = false;
	public static bool TimesUp=false;
	public static bool EnableRunButton =false;
	public static int CurrentKills = 0;
	public static int CurrentBullet = 0;
	public static int CurrentBulletMagzine = 0;
	public Text CurrentBulletText;
	public Text CurrentKillsText;
	/// <summary>
	/// Set by the MoPub loaded event; Update reads it once to decide between the reward dialog and
	/// failure.
	/// </summary>
	public bool rewardedVideoLoaded = false;
	public GameObject jeep;
	public GameObject bike;
	public GameObject helicoptor;
	public static bool IsInVehicle = false;
	public GameObject VehicleJeep;
	public GameObject VehicleHelicoptor;
	public GameObject VehicleBike;
	void Awake(){

		// The rewarded video is requested here so that it may have loaded by the time the hero
		// dies.
		MoPubAndroid.requestRewardedVideo("YOUR_MOPUB_REWARDED_AD_UNIT_ID", null);
		MoPubAds.hideBanner(true);
		// The Ads preference at 0 loads both interstitials so that restart, home and next can show
		// them later.
		if(PlayerPrefs.GetInt("Ads")==0){

			MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
			MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);					
		}
	}
	void Start () {



		rewardedVideoLoaded = false;
		EnableRunButton = false;
		IsInVehicle = false;
		// Vehicle sets by level: 1 to 3 has none, 4 to 6 the helicopter, 7 to 9 the jeep, 10 to 12
		// the bike, and 13 to 15 all three. Above 15 no branch matches, so the vehicles keep their
		// scene state.
		if (PlayerPrefs.GetInt ("LevelNo") <= 3) {
			VehicleBike.gameObject.SetActive (false);
			VehicleHelicoptor.gameObject.SetActive (false);
			VehicleJeep.gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("LevelNo") >= 4 && PlayerPrefs.GetInt ("LevelNo") <= 6) {
			VehicleBike.gameObject.SetActive (false);
			VehicleHelicoptor.gameObject.SetActive (true);
			VehicleJeep.gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("LevelNo") >= 7 && PlayerPrefs.GetInt ("LevelNo") <= 9) {
			VehicleBike.gameObject.SetActive (false);
			VehicleHelicoptor.gameObject.SetActive (false);
			VehicleJeep.gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("LevelNo") >= 10 && PlayerPrefs.GetInt ("LevelNo") <= 12) {
			VehicleBike.gameObject.SetActive (true);
			VehicleHelicoptor.gameObject.SetActive (false);
			VehicleJeep.gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("LevelNo") >= 13 && PlayerPrefs.GetInt ("LevelNo") <= 15) {
			VehicleBike.gameObject.SetActive (true);
			VehicleHelicoptor.gameObject.SetActive (true);
			VehicleJeep.gameObject.SetActive (true);
		}

		JoyStick.IsInHeliArea = false;
		IsInBike=false;
		IsInJeep=false;
		IsInHelicoptor = false;
		CurrentKills = 0;
		// The level stays frozen until the Begin button sets timeScale back to 1.
		Time.timeScale=0;
		failed = false;
		PauseButton.gameObject.SetActive (false);
		RewardedVideoSeen = false;
		RewardedVideoSeenDialouge.gameObject.SetActive (false);
		ZoomButton.IsZoom = false;
		Scope.SetActive (false);
		FirstPersonController = false;
		FaildDilouge.gameObject.SetActive (false);
		CompleteDilouge.gameObject.SetActive (false);
		failed = false;
		JoyStic.gameObject.SetActive (false);
		FirstPersonenabler=false;
		FirstPersonController = false;
		CurrentKills = 0;
		JoyStick.IsInHeliArea = false;
		IsInBike=false;
		WasInArea=false;
		IsInJeep=false;
		IsInHelicoptor = false;
		// Each vehicle waits until the hero walks into its FiringPoint trigger, which sets its
		// flag again.
		HeliCoptor.ContinueAnimation=false;
		Jeep.ContinueAnimation=false;
		Bike.ContinueAnimation=false;
		failed = false;
		RewardedVideoSeen = false;
		TimesUp = false;

	}

	// Update is called once per frame
	void Update () {
		CurrentBulletText.text = CurrentBullet.ToString();
		// Health sets RewardedVideoSeen on the hero's death. If no video has loaded by then, the
		// player cannot be offered one, so the level fails.
		if (RewardedVideoSeen && checkRewardedVideoSeen) {
			if (rewardedVideoLoaded) {
				RewardedVideoSeenDialouge.gameObject.SetActive (true);
				JoyStic.gameObject.SetActive (false);

			} else {
				failed = true;
			}
			checkRewardedVideoSeen = false;
		}
		// The failed dialog is re-shown on every frame while failed is set; TimesUp only chooses
		// which of the two sprites it shows.
		if (failed) {
			if (TimesUp) {
				TimesUpSprite.gameObject.SetActive (true);
				GameOverSprite.gameObject.SetActive (false);
			} else {
				TimesUpSprite.gameObject.SetActive (false);
				GameOverSprite.gameObject.SetActive (true);
			}
			FaildDilouge.gameObject.SetActive (true);
			JoyStic.gameObject.SetActive (false);
		}
		// TotalEnemies is indexed at LevelNo - 1, so level 1 reads entry 0. Mathf.Max keeps
		// progress from going back: with 5 unlocked, finishing level 2 leaves 5, while finishing
		// level 5 sets 6. This runs on every frame while the counts match, and repeating the write
		// changes nothing.
		if (CurrentKills == levelSelection.TotalEnemies [PlayerPrefs.GetInt ("LevelNo") - 1]) {
			PlayerPrefs.SetInt ("UnLockedLevels", Mathf.Max (PlayerPrefs.GetInt ("UnLockedLevels"), PlayerPrefs.GetInt ("LevelNo") + 1));
			CompleteDilouge.gameObject.SetActive (true);
			JoyStic.gameObject.SetActive (false);

		}
		// This sets the default crosshair colour; the mode branches below may change it again.
		if (IsEnemyFront==false) {
			
		CrossHairRed.SetActive (false);
		CrossHairWhite.SetActive (true);

		}
		if (IsEnemyFront) {
			CrossHairRed.SetActive (true);
			CrossHairWhite.SetActive (false);
		}

		CurrentKillsText.text = CurrentKills + "/" + levelSelection.TotalEnemies [PlayerPrefs.GetInt ("LevelNo") - 1];
		// The branches are checked in the order bike, jeep, helicopter, on foot. Each leaves
		// exactly one raycast component enabled, on the vehicle in use or on the player camera.
		if (IsInBike) {
			bike.gameObject.GetComponent<raycast> ().enabled = true;
			camera.gameObject.GetComponent<raycast> ().enabled = false;
			jeep.gameObject.GetComponent<raycast> ().enabled = false;
			helicoptor.gameObject.GetComponent<raycast> ().enabled = false;
			runButton.gameObject.SetActive (false);
			GunChnageButton.gameObject.SetActive (false);
			camera.gameObject.SetActive (false);
			Zoom.gameObject.SetActive (false);
			Fire.gameObject.SetActive (false);
			JoyStic.gameObject.SetActive (false);
			// The fire button and crosshair are shown only while IsInVehicle is also set; a
			// vehicle flag alone hides them.
			if (IsInVehicle) {

				CrossHairWhite.gameObject.SetActive (!IsEnemyFront);
				CrossHairRed.gameObject.SetActive (IsEnemyFront);

				BikeFireButton.gameObject.SetActive (true);
			} else {
				CrossHairWhite.gameObject.SetActive (false);
				CrossHairRed.gameObject.SetActive (false);

				BikeFireButton.gameObject.SetActive (false);
			}
			JeepFireButton.gameObject.SetActive (false);
			HelicoptorFireButton.gameObject.SetActive (false);
			FirstPerosnEnableButton.gameObject.SetActive (false);
		} else if (IsInJeep) {
			runButton.gameObject.SetActive (false);
			jeep.gameObject.GetComponent<raycast> ().enabled = true;
			camera.gameObject.GetComponent<raycast> ().enabled = false;
			bike.gameObject.GetComponent<raycast> ().enabled = false;
			helicoptor.gameObject.GetComponent<raycast> ().enabled = false;

			GunChnageButton.gameObject.SetActive (false);
			camera.gameObject.SetActive (false);
			Zoom.gameObject.SetActive (false);
			Fire.gameObject.SetActive (false);
			JoyStic.gameObject.SetActive (false);
			if (IsInVehicle) {

				CrossHairWhite.gameObject.SetActive (!IsEnemyFront);
				CrossHairRed.gameObject.SetActive (IsEnemyFront);

				JeepFireButton.gameObject.SetActive (true);
			} else {
				CrossHairWhite.gameObject.SetActive (false);
				CrossHairRed.gameObject.SetActive (false);

				JeepFireButton.gameObject.SetActive (false);
			}
			BikeFireButton.gameObject.SetActive (false);
			HelicoptorFireButton.gameObject.SetActive (false);
			FirstPerosnEnableButton.gameObject.SetActive (false);
		} else if (IsInHelicoptor) {
			
			runButton.gameObject.SetActive (false);
			helicoptor.gameObject.GetComponent<raycast> ().enabled = true;
			camera.gameObject.GetComponent<raycast> ().enabled = false;
			bike.gameObject.GetComponent<raycast> ().enabled = false;
			jeep.gameObject.GetComponent<raycast> ().enabled = false;

			GunChnageButton.gameObject.SetActive (false);
			camera.gameObject.SetActive (false);
			Zoom.gameObject.SetActive (false);
			Fire.gameObject.SetActive (false);
			JoyStic.gameObject.SetActive (false);
			runButton.gameObject.SetActive (false);
			if (IsInVehicle) {
				// Only one crosshair is turned on here. The other was already turned off by the
				// IsEnemyFront block near the top of Update.
				if(IsEnemyFront){
					CrossHairRed.gameObject.SetActive (true);
				}else{
						CrossHairWhite.gameObject.SetActive (true);
				}

			

				HelicoptorFireButton.gameObject.SetActive (true);
			} else {
				CrossHairWhite.gameObject.SetActive (false);
				CrossHairRed.gameObject.SetActive (false);

				HelicoptorFireButton.gameObject.SetActive (false);
			}
			BikeFireButton.gameObject.SetActive (false);
			JeepFireButton.gameObject.SetActive (false);
			FirstPerosnEnableButton.gameObject.SetActive (false);
		
		} else {
			
			BikeFireButton.gameObject.SetActive (false);
			HelicoptorFireButton.gameObject.SetActive (false);
			JeepFireButton.gameObject.SetActive (false);
			camera.gameObject.GetComponent<raycast> ().enabled = true;
			bike.gameObject.GetComponent<raycast> ().enabled = false;
			jeep.gameObject.GetComponent<raycast> ().enabled = false;
			helicoptor.gameObject.GetComponent<raycast> ().enabled = false;
			// On foot: the first-person toggle button is shown only while another component has
			// set FirstPersonenabler.
			if (FirstPersonenabler) {
				FirstPerosnEnableButton.gameObject.SetActive (true);
			} else {
				FirstPerosnEnableButton.gameObject.SetActive (false);
			}
			// Third-person view: the gun camera and shooting controls are hidden, the joystick is
			// shown, and the run button follows EnableRunButton.
			if (FirstPersonController==false) {
				GunChnageButton.gameObject.SetActive (false);
				camera.gameObject.SetActive(false);

				Zoom.gameObject.SetActive (false);
				Fire.gameObject.SetActive (false);
				CrossHairWhite.gameObject.SetActive (false);
				CrossHairRed.gameObject.SetActive (false);  
				Scope.SetActive (false);

				JoyStic.gameObject.SetActive (true);
				if (EnableRunButton) {
					runButton.SetActive (true);
				} else {
					runButton.SetActive (false);
				}
		}else if(IsInVehicle){
				runButton.gameObject.SetActive (false);

				JoyStic.gameObject.SetActive (false);
			}
			else {
				// First-person view. Both crosshairs are turned on here, and the zoom block below
				// then keeps only the one matching IsEnemyFront. Gun 0 is the only gun that gets
				// the Zoom button.
				camera.gameObject.SetActive (true);
				GunChnageButton.gameObject.SetActive (true);

				Fire.gameObject.SetActive (true);
				CrossHairWhite.gameObject.SetActive (true);
				CrossHairRed.gameObject.SetActive (true);  
				runButton.gameObject.SetActive (false);

				JoyStic.gameObject.SetActive (false);
				if (GunSelectionInGame.CurrentSelectedGun == 0) {
					Zoom.gameObject.SetActive (true);
					Gun [1].gameObject.SetActive (false);
				}
				if (GunSelectionInGame.CurrentSelectedGun == 1) {
					Zoom.gameObject.SetActive (false);
					Gun [0].gameObject.SetActive (false);
				}
			}

		}
		// This runs after the mode branches, so zoom overrides them: the field of view narrows to
		// 20, and the crosshairs and gun 0 are hidden behind the scope.
		if (ZoomButton.IsZoom) {
			Scope.SetActive (true);
			GunChnageButton.gameObject.SetActive (false);
			camera.gameObject.GetComponent<Camera>().fieldOfView=20;
			CrossHairRed.SetActive (false);
			CrossHairWhite.SetActive (false);
			Gun [0].gameObject.SetActive(false);
		}
		// Without zoom the field of view goes back to 60. In first person exactly one gun model is
		// shown, chosen by CurrentSelectedGun, and one crosshair, chosen by IsEnemyFront.
		if (ZoomButton.IsZoom == false) {
			if(FirstPersonController){
				GunChnageButton.gameObject.SetActive (true);
			}
			camera.gameObject.GetComponent<Camera>().fieldOfView=60;
			Scope.SetActive (false);
			if (FirstPersonController) {

				if (GunSelectionInGame.CurrentSelectedGun == 0) {
					Gun[1].gameObject.SetActive(false);
					Gun [0].gameObject.SetActive (true);
				}
				if (GunSelectionInGame.CurrentSelectedGun == 1) {
					Gun[0].gameObject.SetActive(false);
					Gun [1].gameObject.SetActive (true);
				}
				if (IsEnemyFront==false) {

					CrossHairRed.SetActive (false);
					CrossHairWhite.SetActive (true);

				}
				if (IsEnemyFront) {
					CrossHairRed.SetActive (true);
					CrossHairWhite.SetActive (false);
				}
			}

		}
	}
	/// <summary>
	/// Zoom is cleared before the view toggles, so switching views never leaves the scope on
	/// screen.
	/// </summary>
	public void FirstPerosnEnable(){
		ZoomButton.IsZoom = false;
		Scope.SetActive (false);

		if(FirstPersonController==false){
			FirstPersonController = true;
		}else{
			FirstPersonController = false;
		}
	}
	/// <summary>
	/// A val of 1 starts running; any other value stops it.
	/// </summary>
	public void Run3rdPerosn(int val){
		ZoomButton.IsZoom = false;
		Scope.SetActive (false);

		if(val==1){
			running = true;
		}else{
			running = false;
		}
		}
	/// <summary>
	/// Begin is the only method that starts the clock after Start froze it.
	/// </summary>
	public void Begin(){
		Time.timeScale = 1;
		RewardedVideoSeenDialouge.gameObject.SetActive (false);
		RewardedVideoSeenDialouge.gameObject.SetActive (false);
		BeginDilouge.gameObject.SetActive (false);
		PauseButton.gameObject.SetActive (true);
		FaildDilouge.gameObject.SetActive (false);
		CompleteDilouge.gameObject.SetActive (false);
		JoyStic.gameObject.SetActive (false);
		failed = false;

	} 
	/// <summary>
	/// Update still runs while timeScale is 0, so on foot in third person it turns the joystick
	/// back on in the next frame.
	/// </summary>
	public void Pause(){
		Time.timeScale = 0;
		PauseDilouge.gameObject.SetActive (true);
		PauseButton.gameObject.SetActive (false);
		FaildDilouge.gameObject.SetActive (false);
		CompleteDilouge.gameObject.SetActive (false);
		JoyStic.gameObject.SetActive (false);
		failed = false;
		gameObject.GetComponent<AudioSource> ().Pause ();
	} 

	/// <summary>
	/// This undoes Pause, restarting the clock and this object's AudioSource.
	/// </summary>
	public void ResumeGame(){
		Time.timeScale = 1;
		PauseDilouge.gameObject.SetActive (false);
		PauseButton.gameObject.SetActive (true);
		FaildDilouge.gameObject.SetActive (false);
		CompleteDilouge.gameObject.SetActive (false);
		failed = false;
		gameObject.GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Shows the selection interstitial when ads are on, resets the static state and reloads the
	/// GamePlay scene. The lines after LoadLevel still run in this call. Their static changes carry
	/// into the reloaded scene, for example TotalBullets of 30 becoming 130.
	/// </summary>
	public void restart(){
		if(PlayerPrefs.GetInt("Ads")==0){
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		}
						rewardedVideoLoaded = false;
			EnableRunButton = false;

						RewardedVideoSeen = false;
						RewardedVideoSeenDialouge.gameObject.SetActive (false);
						ZoomButton.IsZoom = false;
						Scope.SetActive (false);
						FirstPersonController = false;
						FaildDilouge.gameObject.SetActive (false);
						CompleteDilouge.gameObject.SetActive (false);
						Application.LoadLevel ("GamePlay");
						failed = false;
						JoyStic.gameObject.SetActive (false);
						FirstPersonenabler = false;
						FirstPersonController = false;
						CurrentKills = 0;
						JoyStick.IsInHeliArea = false;
						IsInBike = false;
						WasInArea = false;
						IsInJeep = false;
						IsInHelicoptor = false;

		failed = false;
		RewardedVideoSeen = false;
		TimesUp = false;
		// From now on, a hero death fails the level at once instead of offering another video.
		showUserREWARDEDVideo=false;
		Time.timeScale=1;
		RewardedVideoSeenDialouge.gameObject.SetActive (false);
		RewardedVideoSeen = false;
		PlayerFiring.TotalBullets += 100;
		CurrentBullet = PlayerFiring.TotalBullets;
		CurrentBulletText.text = CurrentBullet.ToString();
		hero.gameObject.GetComponent<Health>().health = 100;
		failed = false;
					
	}
	/// <summary>
	/// The outcome arrives later through the MoPub events: RewardedVideoCompleted on a reward.
	/// </summary>
	public void WatchRewardedVideo(){
		MoPubAndroid.showRewardedVideo ("YOUR_MOPUB_REWARDED_AD_UNIT_ID");
	}
	/// <summary>
	/// Setting failed makes Update show the failed dialog on the next frame.
	/// </summary>
	public void RewardedVideoCancelled(){
		failed = true;
	}
	public void home(){
		if(PlayerPrefs.GetInt("Ads")==0){
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}
		Application.LoadLevel ("MainScreen");
		
	}
	public void next(){
		if(PlayerPrefs.GetInt("Ads")==0){
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		}
		Application.LoadLevel ("LevelSelection");
		
	}  

	/// <summary>
	/// The subscriptions are paired with OnDisable so that a disabled or destroyed component stops
	/// receiving MoPub callbacks.
	/// </summary>
	void OnEnable()
	{
		MoPubManager.onRewardedVideoLoadedEvent += RewardedVideoLoaded;
		MoPubManager.onRewardedVideoReceivedRewardEvent += RewardedVideoCompleted;
	}

	void OnDisable()
	{
		MoPubManager.onRewardedVideoLoadedEvent -= RewardedVideoLoaded;
		MoPubManager.onRewardedVideoReceivedRewardEvent -= RewardedVideoCompleted;
	}
	public void RewardedVideoLoaded(string adUnit)
	{
		rewardedVideoLoaded = true;

	}
	/// <summary>
	/// The reward refills 100 bullets, resets the hero's health to 100 (which ends Health's death
	/// branch) and restarts time. Clearing showUserREWARDEDVideo means the next death fails the
	/// level outright. Setting RewardedVideoSeen again does not reopen the dialog once Update has
	/// cleared checkRewardedVideoSeen.
	/// </summary>
	public void RewardedVideoCompleted(MoPubManager.RewardedVideoData rwd)
	{

		showUserREWARDEDVideo=false;
		Time.timeScale=1;
		RewardedVideoSeenDialouge.gameObject.SetActive (false);
		Debug.Log ("Rewarded Video Watched");
		RewardedVideoSeen = true;
		PlayerFiring.TotalBullets += 100;
		CurrentBullet = PlayerFiring.TotalBullets;
		CurrentBulletText.text = CurrentBullet.ToString();
		hero.gameObject.GetComponent<Health>().health = 100;
		failed = false;
	}
				
}
