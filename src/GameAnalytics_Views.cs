/*
 * Lists three screens: main menu, level selection and gameplay.
 */
using UnityEngine;

public enum GameAnalytics_Views
{
	Main_Menu,
	Level_Selection,
	Game_Play

}
