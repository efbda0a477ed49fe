/*
 * Level grid with an objectives line. Entries are picked by sibling position, and the choice goes
 * straight into "LevelNo". The first child of each entry, and of the preview, acts as a lock
 * marker. Selecting loads gameplay only if the chosen entry's marker is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelManager_Templete3 : MonoBehaviour {
	
	public GameObject lockedDialog;
	public GameObject Level_Image_Display;
    public GameObject Level_Obj_Text;
	public Sprite[] NormalImages;
	public GameObject[] levelNumbers;
	/// <summary>
	/// Starts at 1, so OnSelect before any click checks the first entry.
	/// </summary>
	private int selectedLevel = 1;
	
	/// <summary>
	/// Indexed by sibling position, so only the first ten entries have text; a later entry goes out
	/// of range.
	/// </summary>
	string[] obj_Text = new string[]{"Hello This is level one objectives",
		"Hello This is level two objectives",
		"Hello This is level three objectives",
		"Hello This is level four objectives",
		"Hello This is level five objectives",
		"Hello This is level six objectives",
		"Hello This is level seven objectives",
		"Hello This is level eight objectives",
		"Hello This is level nine objectives",
		"Hello This is level ten objectives"
		};
	void Start() {
        PlayerPrefs.SetInt("LevelNo", 1);
        if (PlayerPrefs.GetInt("UnLockedLevels") == 0)
        {
            PlayerPrefs.SetInt("UnLockedLevels",GameConfigurations.UnlockedLevelsAtStart);
        }
		for (int i = 0; i < PlayerPrefs.GetInt("UnLockedLevels") ; i++)
		{
			levelNumbers[i].transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	public void selectLevel(Image clickedLevel)
	{
		selectedLevel = clickedLevel.transform.GetSiblingIndex() + 1;
		// Stored before the lock check, so a locked pick still becomes LevelNo.
		PlayerPrefs.SetInt("LevelNo",selectedLevel);
        Level_Obj_Text.GetComponent<Text>().text = obj_Text[clickedLevel.transform.GetSiblingIndex()];
		if (selectedLevel <= PlayerPrefs.GetInt("UnLockedLevels"))
		{
			clickedLevel.rectTransform.GetChild(0).gameObject.SetActive(false);
			Level_Image_Display.transform.GetChild(0).gameObject.SetActive(false);	
		}else{
			clickedLevel.rectTransform.GetChild(0).gameObject.SetActive(true);
			Level_Image_Display.transform.GetChild(0).gameObject.SetActive(true);
		}
		
	}
	
	public void OnSelect()
	{
		// Reads the marker state that Start or selectLevel left on the chosen entry.
		if(!levelNumbers[selectedLevel -1].transform.GetChild(0).transform.gameObject.activeSelf)
		{
			Application.LoadLevel("GamePlay");
		}else{
			lockedDialog.SetActive(true);
		}
	}
	
	private void LevelLock()
	{
		// Toggles the marker's Image component rather than its GameObject, comparing the unlocked
		// count with the stored LevelNo.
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
	
	private void ObjectivesText()
	{
		
	}
}
