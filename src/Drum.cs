/*
 * Acts as an exploding drum. When an object tagged bullet enters its trigger, it shows its first
 * two children, plays the BlastSound object's audio and damages each listed enemy within 10 units,
 * with nearer enemies taking more.
 */
using UnityEngine;

public class Drum : MonoBehaviour {
	
	public GameObject[] enemy;
	public GameObject Sound;
	
	// Use this for initialization
	void Start () {
	    Sound=GameObject.Find("BlastSound");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="bullet")
		{
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
			for (int i=0;i<enemy.Length ;i++)
			{
				float distance=Vector3.Distance(enemy[i].gameObject.transform.position,gameObject.transform.position);
				if(distance <= 10)
				{
					Debug.Log(enemy[i].gameObject.GetComponent<Health>().health);
					// Distance is scaled by ten so damage falls linearly from 100 at the centre to
					// 0 at 10 units; an enemy 4 units away loses 60 health.
					distance=distance*10;
					Sound.gameObject.transform.GetComponent<AudioSource>().Play();
					enemy[i].gameObject.GetComponent<Health>().health-=(100-distance);
				}
			}
			
		}
	}
}
