using UnityEngine;

/// <summary>
/// Sets FPS.IsEnemyFront while an enemy or enemy jeep is straight ahead, with no range limit.
/// </summary>
public class raycast : MonoBehaviour {
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	}
		
		// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		// A ray that hits nothing clears the flag.
		if(Physics.Raycast(transform.position, fwd,out hit,Mathf.Infinity)){
			if (hit.collider.tag == "EnemyCollider") {
				FPS.IsEnemyFront=true;
			}
			else if (hit.collider.tag == "EnemyJeep") {
				FPS.IsEnemyFront=true;	
			}
			else if(hit.collider.tag == "EnemyBullet"){
				if(FPS.IsEnemyFront)
				{
					FPS.IsEnemyFront=true;
				}
				if(!FPS.IsEnemyFront)
				{
					FPS.IsEnemyFront=false;
				}
			}
			else{
				FPS.IsEnemyFront=false;
			}
				
			}
		else{
			FPS.IsEnemyFront=false;
		}
			
		}
	}
