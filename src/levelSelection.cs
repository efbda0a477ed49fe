/*
 * Places the player at the chosen level's start in the gameplay scene and shows that level's
 * briefing text. Start activates the parent of the start point indexed by "LevelNo" and moves this
 * object there. Per-level tuning lives in public static arrays. Two static fields let other code
 * request a move to a later area point in levels 13 and up.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSelection : MonoBehaviour {

	/// <summary>
	/// Each of these three arrays has fifteen entries, the same count as the briefing texts.
	/// </summary>
	public static int[] GunBullets = new int[]{150,150,150,500,500,500,500,500,500,500,500,500,999,999,999};
    public static int[] LevelCompleteBonus = new int[] { 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200 };
	public static int[] TotalEnemies = new int[]{10,11,10,17,20,24,15,21,25,25,30,35,30,30,30};
	public static int[,] NumberOfEnemies = new int[,]{{3,4,3},{3,4,4},{3,4,3}};
	/// <summary>
	/// Shared with other scripts; Update reads both, and clears switchLocation after acting on it.
	/// </summary>
	public static int CurrentArea=0;
	public static bool switchLocation = false;
    public GameObject[] LevelStartPoint;
    public GameObject[] LevelPoint;
    public Text levelTextToDispaly;

    void Start () {

		// LevelNo is one-based, so level 1 uses LevelStartPoint[0]; a LevelNo of 0 would index -1
		// and throw.
		LevelStartPoint[PlayerPrefs.GetInt("LevelNo") - 1].transform.parent.gameObject.SetActive(true);
		gameObject.transform.position = LevelStartPoint[PlayerPrefs.GetInt("LevelNo") - 1].gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame from the stored level.
        levelTextToDispaly.text = assignText(PlayerPrefs.GetInt("LevelNo")-1);
		// A move needs level 13 or higher, an area of at least 1 and the switch flag set. For
		// example, CurrentArea 2 moves the player to LevelPoint[5].
		if (PlayerPrefs.GetInt ("LevelNo") >= 13 && CurrentArea >= 1 && switchLocation) 
		{
			gameObject.transform.position = LevelPoint[4 + (CurrentArea - 1)].gameObject.transform.position;
			// Clearing the flag makes each request move the player once rather than every frame.
			switchLocation = false;
		}
	}
    /// <summary>
    /// Zero-based lookup of the briefing text, with line breaks placed for this screen. Indexes 0
    /// to 14 have text, and any other index gives an empty string.
    /// </summary>
    private string assignText(int levelid)
    {
        switch (levelid)
        {
            case 0: return
                    "Hey Soldier! You have a great\n"+
                    "responsibility on your shoulders.\n"+
                    "Let's see if you are up for the task";
            case 1: return
                    "Advance into occupied territory and shoot\n"+
                    "some enemies and their vehicles";
            case 2: return 
                    "Good Job Soldier! Kill some more terrorists\n"+
                    "to clear the first base";
            case 3: return
                    "Congratulations! Now fly in a gunship\n"+
                    "helicopter and do more damage to the\n"+
                    "militia";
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
                    "To upgrade your rank, you must free this\n"+
                    "area from all the terrorists! Good Luck!";
            case 9: return
                    "Congratulations Lieutenant! Now you have\n"+
                    "unlocked your private snow vehicle";
            case 10: return 
                    "Move forward to terrorist camps and put\n"+
                    "end to their support";
            case 11: return 
                    "You gotta hurry up Lieutenant! Militia is\n"+
                    "getting back its strength";
            case 12: return 
                    "Hello Major! The real test of your abilities\n"+
                    "starts now. Are you ready for more intense action?";
            case 13: return 
                    "The war against terrorism is on the brink\n"+
                    "on victory.Keep shooting bad guys";
            case 14: return 
                    "Are you fully prepared for one last battle?\n"+
                    "Hit where it hurts the most and win this war";
            default: return string.Empty;
        }
    }
}
