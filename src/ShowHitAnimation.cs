/*
 * Turns on the assigned hit sprite when a hit is shown.
 */
using UnityEngine;

public class ShowHitAnimation : MonoBehaviour {

	public GameObject hitSprite;	
	public void Show()
	{
		hitSprite.SetActive (true);
	}
}
