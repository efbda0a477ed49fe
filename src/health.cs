/*
 * Tracks health for the object it is attached to and reacts, by tag, once the value reaches zero.
 * An EnemyCollider plays its death animation, stops firing, counts a kill and hides itself after
 * 1.5 seconds. An EnemyJeep counts a kill, plays the blast sound and switches on its first ten
 * children. Any other tag is treated as the hero: time freezes, and the FPS statics either offer
 * the rewarded video or fail the level. The die flag keeps each enemy from counting a kill more
 * than once.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class Health : MonoBehaviour
{
	public GameObject HealthBar;
	public GameObject Enemy_Animation;
	public bool isJeep = false;
	public GameObject Sound;
	public GameObject dead;
	public GameObject jeepBlast;
	public bool die = true;
	public float health = 100;
	// Use this for initialization
	void Start ()
	{
		Sound = GameObject.Find ("EnemyDeathObject");
		dead = GameObject.Find ("EnemyFiringObject");
		jeepBlast = GameObject.Find ("JeepBlastObject");
	}
	
	// Update is called once per frame
	void Update ()
	{	

		// Clamping to 0 keeps the health from going further below zero while this branch keeps
		// running on every frame.
		if (health <= 0) {
			health = 0;

			if (gameObject.tag == "EnemyCollider") {
				// Update keeps entering this branch while health stays at 0, so die makes the
				// animation, sound and kill count happen only once.
				if (die) {   
					gameObject.GetComponent<EnemyFiring> ().enabled = false;

					Animation anim = Enemy_Animation.transform.GetComponent<Animation> ();
					anim.Stop ();
					anim.clip = anim.GetClip ("Death");
					anim.Play ();
					gameObject.transform.GetComponent<EnemyFiring> ().fire = false;
					gameObject.transform.GetComponent<EnemyFiring> ().isFiring = false;
					gameObject.transform.GetComponent<EnemyFiring> ().firingToHero = false;
					Sound.gameObject.transform.GetComponent<AudioSource> ().Play ();
					Debug.Log ("killing Enemy:" + transform.name);
					FPS.CurrentKills++;
					dead.gameObject.transform.GetComponent<AudioSource> ().Pause ();
					// Hiding the object after the animation also stops this Update.
					StartCoroutine (DeathAnimationDelay (1.5f));
					die = false;
				}
			} else if (gameObject.tag == "EnemyJeep") {
				if (die) {
					FPS.CurrentKills++;
					die = false;
					jeepBlast.gameObject.transform.GetComponent<AudioSource> ().Play ();
				}
				// This needs at least ten children and re-activates them on every frame, which
				// changes nothing after the first frame.
				for (int i = 0; i < 10; i++) {
					transform.GetChild (i).gameObject.SetActive (true);
				}
				transform.GetComponent<EnemyFiring> ().isFiring = false;
				transform.GetComponent<EnemyFiring> ().fire = false;
				transform.GetComponent<EnemyFiring> ().firingToHero = false;
			} else {

				// This repeats on every frame until RewardedVideoCompleted or a restart resets the
				// hero's health to 100.
				Time.timeScale=0;
				if(FPS.showUserREWARDEDVideo){

					FPS.RewardedVideoSeen = true;
				}else{
					FPS.failed=true;
				}
			}
		}
		
	}
	IEnumerator DeathAnimationDelay(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		gameObject.SetActive (false);

	}
}
