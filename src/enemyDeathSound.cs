using UnityEngine;

/// <summary>
/// Holds clips and a camera reference set in the Inspector; it has no behaviour yet.
/// </summary>
public class enemyDeathSound : MonoBehaviour {

	public AudioClip Fire;
	public AudioClip Death;
	public GameObject Camera;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	}



}
