/*
 * Checks launch: the splash's timed move to the menu, the saved progress created or read at start,
 * and the mapping between design units and screen pixels.
 */
using UnityEngine;
using Xunit;

// The splash, progress on start, screen scaling.
public class StartTests : Game
{
	[Fact]
	public void SplashLoadsTheMenuFiveSecondsAfterStart()
	{
		StartAt(0);
		// At the stub's 0.02 s per frame, 240 frames are 4.8 s and 260 are 5.2 s, so the menu
		// loads at about 5 s.
		Engine.Frames(240);
		Assert.Equal(new[] { 0 }, Application.levelsLoaded);
		Engine.Frames(20);
		Assert.Equal(new[] { 0, 1 }, Application.levelsLoaded);
	}

	[Fact]
	public void FirstStartStoresProgressAndLaterStartsLoadIt()
	{
		StartAt(0);
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayed"));
		Assert.True(PlayerPrefs.HasKey("GamePurchased"));
		Assert.Equal(0, PlayerPrefs.GetInt("GamePurchased"));
		Assert.Equal(1, AppController.gamePlayed);

		// On a later start the stored values are read back, and none is overwritten.
		PlayerPrefs.SetInt("GamePlayed", 4);
		PlayerPrefs.SetInt("GamePurchased", 1);
		Load(0);
		Assert.Equal(4, AppController.gamePlayed);
		Assert.Equal(1, AppController.isPurchased);
		Assert.Equal(4, PlayerPrefs.GetInt("GamePlayed"));
	}

	[Fact]
	public void DesignUnitsMapToTheScreenAndBack()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		// At 1920×1080 the scale is 1.5 both ways, so 640 → 960 and 360 → 540; getR undoes it.
		Assert.Equal(960, AppController.getMWidth(640), 3);
		Assert.Equal(540, AppController.getMHeight(360), 3);
		Assert.Equal(640, AppController.getRWidth(960), 3);
		Assert.Equal(360, AppController.getRHeight(540), 3);
	}
}
