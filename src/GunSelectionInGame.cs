/*
 * Keeps the selected gun index in a static that FPS reads on every frame; ChangeGun swaps it
 * between 0 and 1 and leaves any other value unchanged.
 */
using UnityEngine;

public class GunSelectionInGame : MonoBehaviour
{
	public static byte CurrentSelectedGun = 0;

	void Start ()
	{
	}

	void Update ()
	{
	}

	public void ChangeGun ()
	{
		if (CurrentSelectedGun == 0) {
			CurrentSelectedGun = 1;
		} else if (CurrentSelectedGun == 1) {
			CurrentSelectedGun = 0;
		}

	}
}
