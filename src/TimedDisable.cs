/*
 * Hides its own GameObject a set number of seconds after each enable.
 */
using UnityEngine;
using System.Collections;

public class TimedDisable : MonoBehaviour {

	public float _delay = 1f;
	void OnEnable()
	{
		StartCoroutine(timedAction(_delay));
	}

	IEnumerator timedAction(float delay)
	{
		yield return new WaitForSeconds(delay);
		gameObject.SetActive(false);
	}

}
