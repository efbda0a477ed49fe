/*
 * When the Hero-tagged collider enters while FPS.WasInArea is false, records ThisArea, sets
 * FirstPersonenabler, starts every listed enemy firing and sets WasInArea until IsExitArea clears
 * it.
 */
using UnityEngine;

public class IsInArea : MonoBehaviour {
	public EnemyFiring[] fire;
	public int ThisArea;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if ((other.tag == "Hero"))
		{
			if (!FPS.WasInArea) {
				levelSelection.CurrentArea=ThisArea;
				FPS.FirstPersonenabler=true;
				for (int c=0;c<fire.Length;c++)
				{
					fire[c].fire=true;
				} 
				FPS.WasInArea=true;
			}
		
		}
	}
}
