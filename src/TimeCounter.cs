/*
 * Counts down a minutes:seconds clock in timeText once a second and shrinks fuelBar's x scale by a
 * fixed step on each tick. At 0:00 it stops and sets FPS.TimesUp and FPS.failed. Start parses the
 * text once into two string fields, and MinutesSeconds keeps those fields up to date.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

	public Text timeText;
	string minutesString;
	string secondsString;

	public RectTransform fuelBar;

	void Start () 
	{
		SetLevelTime (PlayerPrefs.GetInt("LevelNo"));
		string fullTime = timeText.text;
		// The text needs a colon: "9:59" gives minutes "9" and seconds "59".
		string[] SplitString = fullTime.Split (':');
		minutesString = SplitString [0];
		secondsString = SplitString [1];
		if(!timeText.text.Contains("0:00"))
		{
			// First tick after one second, then one every second; a clock already showing 0:00
			// never starts.
			InvokeRepeating("Counter",1,1);
		}
	}
	void Counter()
	{
		if(!timeText.text.Contains("0:00"))
		{
			MinutesSeconds (minutesString,secondsString);
		}
		else if (timeText.text.Contains("0:00"))
		{
			CancelInvoke("Counter");
			FPS.TimesUp = true;
			FPS.failed = true;


		}
	}

	void   MinutesSeconds (string minutes,string seconds)
	{
		// Seconds of "00" roll over, so 5:00 becomes 4:59. Otherwise 4:10 becomes "9" and is
		// padded to 4:09.
		if(seconds.Contains("00"))
		{
			seconds = "59";
			minutes = (int.Parse(minutes) - 1).ToString();
			minutesString = minutes;
			secondsString = seconds;
		}
		else 
		{
			secondsString = (int.Parse(seconds) - 1).ToString();
		}
		if(secondsString.Length == 1)
		{
			secondsString = "0" +secondsString;
		}
	
		timeText.text = minutesString+":"+secondsString;
		fuelBar.localScale = new Vector3(fuelBar.localScale.x-0.0018832391f,fuelBar.localScale.y,fuelBar.localScale.z);
	}
	/// <summary>
	/// Levels 1 to 15 all start at 9:59; any other id keeps the text set in the scene.
	/// </summary>
	public void SetLevelTime(int levelID)
	{
		switch (levelID) {
		case 1:
			timeText.text = "9:59";
			break;
		case 2:
			timeText.text = "9:59";
			break;
		case 3:
			timeText.text = "9:59";
			break;
		case 4:
			timeText.text = "9:59";
			break;
		case 5:
			timeText.text = "9:59";
			break;
		case 6:
			timeText.text = "9:59";
			break;
		case 7:
			timeText.text = "9:59";
			break;
		case 8:
			timeText.text = "9:59";
			break;
		case 9:
			timeText.text = "9:59";
			break;
		case 10:
			timeText.text = "9:59";
			break;
		
		case 11:
			timeText.text = "9:59";
			break;
		
		case 12:
			timeText.text = "9:59";
			break;
		
		case 13:
			timeText.text = "9:59";
			break;
		case 14:
			timeText.text = "9:59";
			break;

		
		case 15:
			timeText.text = "9:59";
			break;

		}

	}
}
