/*
 * Browses levels one at a time with forward and backward buttons. The current choice is kept in
 * the "LevelNo" preference, and a lock image shows over the preview when the level is beyond
 * "UnLockedLevels".
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelManager_Templete2 : MonoBehaviour {
	private int levelIndex;
	public GameObject lockedDialog;
	public GameObject Level_Image_Display;
	public Sprite[] NormalImages;

	void Start()
	{
        PlayerPrefs.SetInt("LevelNo", 1);
        if (PlayerPrefs.GetInt("UnLockedLevels") == 0)
        {
            PlayerPrefs.SetInt("UnLockedLevels",GameConfigurations.UnlockedLevelsAtStart);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") >= PlayerPrefs.GetInt("LevelNo"))
		{
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = false;
		}
	}
	
	public void OnForward ()
	{
		// Capped at level 10, so NormalImages needs at least 10 sprites.
		if (PlayerPrefs.GetInt("LevelNo") < 10) {
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo") + 1);
			// levelIndex is zero-based, so moving from level 3 to 4 shows NormalImages[3].
			levelIndex = PlayerPrefs.GetInt("LevelNo") - 1;
		
			Level_Image_Display.GetComponent<Image>().sprite = NormalImages[levelIndex];
			LevelLock();
		}
	}
	
	public void OnBackward()
	{
		// Level 1 is the floor, so index 0 is the lowest sprite used.
		if (PlayerPrefs.GetInt("LevelNo") > 1) {
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo") - 1);
			levelIndex = PlayerPrefs.GetInt("LevelNo") - 1;
		
			Level_Image_Display.GetComponent<Image>().sprite = NormalImages[levelIndex];
			LevelLock();
		}
	}
	
	public void OnSelect()
	{
		// The lock state is read from the object named "Level_Locked", not from the preferences.
		if(!GameObject.Find("Level_Locked").GetComponent<Image>().enabled)
		{
			Application.LoadLevel("GamePlay");
		}else{
			lockedDialog.SetActive(true);
		}
	}
	
	private void LevelLock()
	{
		// The overlay is hidden when LevelNo is at most the unlocked count. For example, with 4
		// levels unlocked, level 5 shows it.
		if (PlayerPrefs.GetInt("UnLockedLevels") >= PlayerPrefs.GetInt("LevelNo")) 
		{
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = false;
		}else{
			Level_Image_Display.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}
	}
	public void OnBack()
	{
		Application.LoadLevel(1);

	}
	
	public void OnOK ()
	{
		lockedDialog.SetActive(false);
	}
}
