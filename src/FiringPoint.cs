/*
 * When an object tagged Hero enters this trigger, sets ContinueAnimation on the helicopter (type
 * 1), jeep (type 2) or bike (type 3); any other type does nothing.
 */
using UnityEngine;

public class FiringPoint : MonoBehaviour {
	public int type=0;

	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Hero") {
			if(type==1){
				HeliCoptor.ContinueAnimation=true;
			}else if(type==2){
				Jeep.ContinueAnimation=true;
			}else if(type==3){
				Bike.ContinueAnimation=true;
			}
		}
	}
}
