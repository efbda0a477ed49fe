using UnityEngine;

public class GunSelectionInGame : MonoBehaviour
{
	public static byte CurrentSeelctedGun = 0;

	void Start ()
	{
	}

	void Update ()
	{
	}

	/// <summary>
	/// Toggles between gun 0 and gun 1; any other value stays unchanged.
	/// </summary>
	public void ChangeGun ()
	{
		if (CurrentSeelctedGun == 0) {
			CurrentSeelctedGun = 1;
		} else if (CurrentSeelctedGun == 1) {
			CurrentSeelctedGun = 0;
		}

	}
}
