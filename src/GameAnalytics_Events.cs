using UnityEngine;

/// <summary>
/// EventGenerator casts its dropdown index to this, so the options follow this order.
/// </summary>
public enum GameAnalytics_Events
{
	Play,
	Level_Complete,
	Level_Failed,
	Remove_Ads,
	More_Apps

}
