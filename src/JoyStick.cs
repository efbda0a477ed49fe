/*
 * Drives the player from the on-screen joystick each frame: the Vertical axis moves the player
 * forward or back and Horizontal turns them. It also picks a walk, run, crouch or idle animation
 * and plays matching footstep audio on the hero camera's AudioSource. Running follows FPS.running,
 * and the script sets FPS.EnableRunButton in turn.
 */
using UnityEngine;
using System.Collections;

public class JoyStick : MonoBehaviour {

	public GameObject Player;
	/// <summary>
	/// Static, so every instance shares it; while true, crouch animations replace walk and run.
	/// </summary>
	public static bool IsInHeliArea = false;
	public AudioClip walk;
	public AudioClip running;
	public GameObject HeroCamera;
	
	void Start(){
		// Levels 1 to 3, and any stored value of 0 or less, switch the hero camera on here; other
		// levels keep the scene's setting.
		if (PlayerPrefs.GetInt ("LevelNo") <= 3) 
		{
			HeroCamera.SetActive(true);
		}
	}

	void Update () {
		Player.GetComponent<CharacterController>().SimpleMove( transform.TransformDirection( Vector3.forward ) * CnControls.CnInputManager.GetAxis("Vertical") * 70 * Time.fixedDeltaTime );

	
		// Dead zone of 0.2 either way: smaller tilts count as standing still, so audio pauses and
		// an idle or crouch pose plays.
		if (CnControls.CnInputManager.GetAxis("Vertical") >= 0.2 || CnControls.CnInputManager.GetAxis("Vertical") <= -0.2) {

			if (CnControls.CnInputManager.GetAxis("Vertical") >= 0.2 ) {
				FPS.EnableRunButton = true;
			}
			if (CnControls.CnInputManager.GetAxis("Vertical") < 0.2 ) {
				FPS.EnableRunButton = false;
			}
			if (IsInHeliArea) {
				Player.transform.GetComponent<Animation> ().CrossFade ("Crouch_Rifle_Shoot", 0.1f);
			} else if (FPS.running) {
					// This second SimpleMove, with factor 130, comes on top of the factor-70 move
					// already made this frame.
					Player.GetComponent<CharacterController>().SimpleMove( transform.TransformDirection( Vector3.forward ) * CnControls.CnInputManager.GetAxis("Vertical") * 130 * Time.fixedDeltaTime );
				Player.transform.GetComponent<Animation>().CrossFade("running", 0.1f);
				HeroCamera.gameObject.GetComponent<AudioSource>().clip = running;
				if (!HeroCamera.gameObject.GetComponent<AudioSource>().isPlaying) {
					HeroCamera.gameObject.GetComponent<AudioSource>().Play();
				}
			}
			else {
				Player.transform.GetComponent<Animation> ().CrossFade ("walk", 0.1f);
				HeroCamera.gameObject.GetComponent<AudioSource>().clip = walk;
				if (!HeroCamera.gameObject.GetComponent<AudioSource>().isPlaying) {
					HeroCamera.gameObject.GetComponent<AudioSource>().Play();
				}
			}
		} else {
			if (IsInHeliArea) {
				HeroCamera.gameObject.GetComponent<AudioSource>().Pause();
				Player.transform.GetComponent<Animation> ().CrossFade ("Crouch", 0.1f);
			} else {
				HeroCamera.gameObject.GetComponent<AudioSource>().Pause();
				Player.transform.GetComponent<Animation>().CrossFade( "Idle", 0.1f );
			}
		}
		
		Player.transform.Rotate( Vector3.up * CnControls.CnInputManager.GetAxis("Horizontal") * 70 * Time.deltaTime, Space.Self );
	
	}

	IEnumerator AfterTime(float t)
	{
		yield return new WaitForSeconds (t);
		HeroCamera.gameObject.GetComponent<AudioSource>().Play ();
	}
}
