/*
 * When the Hero-tagged collider enters while FPS.WasInArea is set, stops every listed enemy firing
 * and clears FirstPersonenabler and WasInArea.
 */
using UnityEngine;

public class IsExitArea : MonoBehaviour {

	public EnemyFiring[] fire;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if ((other.tag == "Hero"))
		{
			if (FPS.WasInArea) {
				FPS.FirstPersonenabler=false;
				for (int c=0;c<fire.Length;c++)
				{
					fire[c].fire=false;
				} 
				FPS.WasInArea=false;
			}
		}
	}


}
