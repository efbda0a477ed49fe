using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayOnTheMainMenuLoadsLevelSelectionAtTheEndOfTheFrame()
	{
		Play.Start("MainScreen");
		Host.Tap("Play");
		Assert.Equal("MainScreen", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.True(mainMenu.fromMainMenu);
	}
}
