/*
 * Drives a grid-style level selection screen backed by PlayerPrefs. On start it resets "LevelNo"
 * to 1, stores a starting "UnLockedLevels" count on the first run, and hides the first child of
 * each unlocked entry. Clicking an entry either previews that level and stores it as "LevelNo", or
 * opens the locked panel. Either way, the clicked entry is marked through its second child. OnPlay
 * then loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelManager_Templete1 : MonoBehaviour {
	
	public GameObject lockedPanel;
	public Sprite[] NormalImages;
	public Sprite[] PressedImages;
	public GameObject[] levelNumbers;
	public GameObject loadingImage;
	public Sprite[] LargeImages;
	public GameObject DisplayLargeImage;
	public Text levelTextToDispaly;


	void Start () {
        setDefaultLevel();
	}
    /// <summary>
    /// "UnLockedLevels" reads 0 when it was never saved, so the first run stores the configured
    /// starting count. "LevelNo" was just set to 1, so the check passes whenever at least one level
    /// is unlocked, and levelNumbers must hold at least that many entries.
    /// </summary>
    void setDefaultLevel()
    {
        PlayerPrefs.SetInt("LevelNo", 1);
        if (PlayerPrefs.GetInt("UnLockedLevels") == 0)
        {
            PlayerPrefs.SetInt("UnLockedLevels",GameConfigurations.UnlockedLevelsAtStart);
        }
        if (PlayerPrefs.GetInt("LevelNo") <= PlayerPrefs.GetInt("UnLockedLevels"))
        {
            for (int i = 0; i < PlayerPrefs.GetInt("UnLockedLevels") ; i++)
            {
                levelNumbers[i].transform.GetChild(0).gameObject.SetActive(false);

            }
        }
    }
    /// <summary>
    /// Every entry goes back to its normal sprite first, so NormalImages needs at least as many
    /// sprites as levelNumbers has entries.
    /// </summary>
    public void GetlevelSetImage(Image ClickedImage)
	{

		for (int i = 0; i < levelNumbers.Length; i++) {
			levelNumbers[i].GetComponent<Image>().sprite = NormalImages[i];
		}
        // The lock check and the stored level use the sibling position, while the preview image
        // and text use the entry's name parsed as a number. Names must therefore be "1", "2" and
        // so on, in sibling order. For example, the third child named "3" gives level 3 and
        // LargeImages[2]. A name that is not a number makes int.Parse throw.
        if (ClickedImage.transform.GetSiblingIndex()+1 <= PlayerPrefs.GetInt("UnLockedLevels"))
		{
            DisplayLargeImage.GetComponent<Image>().sprite = LargeImages[int.Parse(ClickedImage.name) - 1];
            levelTextToDispaly.text = assignText(int.Parse(ClickedImage.name) - 1);
            PlayerPrefs.SetInt("LevelNo", ClickedImage.transform.GetSiblingIndex() + 1);

		} else {
			// A locked click leaves "LevelNo" at its previous value.
			lockedPanel.SetActive(true);
		}

		// Shows the second child only on the entry whose name matches the clicked one, and hides
		// it on all the others.
		for (int i = 1; i <= levelNumbers.Length; i++) {
			if (i == int.Parse(ClickedImage.transform.name)) {
				levelNumbers[i -1].transform.GetChild(1).gameObject.SetActive(true);
			
			}else{
				levelNumbers[i - 1].transform.GetChild(1).gameObject.SetActive(false);
				
			}
		}
		
	}
	
	public void OnOK ()
	{
		lockedPanel.SetActive(false);
	}
	
	public void OnBack()
	{
        Debug.Log("on Back is called");
		Application.LoadLevel("MainScreen");
		
	}
	
	public void OnPlay()
	{

        // The interstitial is offered once per arrival from the main menu, and only while the
        // "Ads" preference is 0. Clearing the flag keeps later plays that did not come from the
        // main menu from showing it.
        if (mainMenu.fromMainMenu){
            mainMenu.fromMainMenu = false;
            if (PlayerPrefs.GetInt("Ads") == 0)
                    MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
        }
		loadingImage.gameObject.SetActive(true);
		Application.LoadLevel("GamePlay");

	}
    /// <summary>
    /// Maps a zero-based level index to its briefing text. Indexes 0 to 14 have text, and any other
    /// index returns an empty string.
    /// </summary>
    private string assignText(int levelid)
    {
        switch (levelid)
        {
            case 0: return
                    "Hey Soldier! You have a great responsibility\n" +
                    "on your shoulders. Let's see if you are up for\n"+
                    "the task";
            case 1: return
                    "Advance into occupied territory and shoot\n"+
                    "some enemies and their vehicles";
            case 2: return 
                    "Good Job Soldier! Kill some more terrorists to\n"+
                    "clear the first base";
            case 3: return
                    "Congratulations! Now fly in a gunship helicopter\n"+
                    "and do more damage to the militia";
            case 4: return
                    "Utilize your weapons efficiently and aim\n"+
                    "precisely";
            case 5: return
                    "Clear the 2nd base and destroy enemy\n"+
                    "hideouts!";
            case 6: return
                    "Enemy is getting strong on ground. Now\n"+
                    "drive in army jeep for more action";
            case 7: return
                    "Infiltrate deep into disputed territory and\n"+
                    "unleash maximum firepower";
            case 8: return
                    "To upgrade your rank, you must free this area\n"+
                    "from all the terrorists! Good Luck!";
            case 9: return
                    "Congratulations Lieutenant! Now you have\n"+
                    "unlocked your private snow vehicle";
            case 10: return
                    "Move forward to terrorist camps and put end to\n"+
                    "their support";
            case 11: return
                    "You gotta hurry up Lieutenant! Militia is getting\n"+
                    "back its strength";
            case 12: return
                    "Hello Major! The real test of your abilities starts\n"+
                    "now. Are you ready for more intense action?";
            case 13: return
                    "The war against terrorism is on the brink on\n"+
                    "victory.Keep shooting bad guys";
            case 14: return
                    "Are you fully prepared for one last battle? Hit\n"+
                    "where it hurts the most and win this war";
            default: return string.Empty;
        }
    }
}
