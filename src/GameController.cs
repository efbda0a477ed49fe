/*
 * Spawns a bullet at the spooner's position and rotation, pushes it forward with a single force of
 * Speed, and destroys it after 5 seconds.
 */
using UnityEngine;


public class GameController : MonoBehaviour
{
	public GameObject BulletePrefab;
	public GameObject spooner;
	public float Speed = 500f;
	void Start()
	{
	}
	
	void Update()
	{
		
	}
		
	public void OnFire()
	{
		GameObject bullete = Instantiate(BulletePrefab, spooner.transform.position, spooner.transform.rotation)  as GameObject;
				// The push is a single force impulse, so the bullet's launch speed depends on its
				// Rigidbody mass as well as on Speed.
				bullete.GetComponent<Rigidbody>().AddForce(spooner.transform.forward * Speed);
		Destroy (bullete,5);

	}
}
