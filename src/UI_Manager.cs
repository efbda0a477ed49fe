/*
 * Scene navigation for the main menu and mode selection, plus an exit dialog opened by the Escape
 * key, which is also the Android back button.
 */
using UnityEngine;

public class UI_Manager : MonoBehaviour {
public GameObject exitDialog;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitDialog.SetActive(true);

        }
    }


    public void PlayButton_MainMenu ()
	{
		Application.LoadLevel("ModeSelection");

	}

    public void MoreApps()
    {
        Debug.Log("more Apps button");
    }

    public void CareerMode()
    {
        Application.LoadLevel("LevelSelection");

    }
    public void FreeDriveMode()
    {
        // An unsaved LevelNo reads 0, so it defaults to level 1 before gameplay loads.
        if (PlayerPrefs.GetInt("LevelNo") == 0)
            PlayerPrefs.SetInt("LevelNo", 1);
        Application.LoadLevel("GamePlay");

    }

    public void ModeSelection_Back()
    {
        
        Application.LoadLevel("MainMenu");

    }


}
