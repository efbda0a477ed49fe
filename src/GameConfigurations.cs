/*
 * Holds one public integer constant, set to 1, for other code to read.
 */
using UnityEngine;

public class GameConfigurations {

	public const int UnlockedLevelsAtStart = 1;
}
