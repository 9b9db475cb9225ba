/*
 * Checks the menu level and behaviour shared across levels: sound and music toggles, store links,
 * the gameplay music object, the back key, Chartboost and Admob ads, and analytics. Results are
 * read from AppController statics, the stub Application's lists of loaded levels and opened
 * addresses, the recorded Android calls and the CBBinding call log, whose order the assertions
 * fix.
 */
using Chartboost;
using UnityEngine;
using Xunit;

// The menu, sound and music, store links, gameplay music, the back key, ads, analytics.
public class MenuTests : Game
{
	[Fact]
	public void PlayClicksCachesTheAdsAndLoadsMaking()
	{
		Screen.width = 1024;
		Screen.height = 768;
		StartAt(1);
		// On a 4:3 screen the camera still takes the 16:9 aspect, 1280 / 720 ≈ 1.7778.
		Assert.Equal(1.77777779f, Camera.main.aspect);
		Engine.Tap(640, 360);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(Click, Android[^1]);
		// Play caches both interstitials, the end-of-round one first.
		Assert.Equal(new[] { "GameLoopEnd", "MainMenu" }, CBBinding.cached);
	}

	[Fact]
	public void SoundAndMusicButtonsToggleAndSwapTheirSprite()
	{
		StartAt(1);
		AudioSource music = Find<AudioSource>("Scene");
		Assert.True(music.isPlaying && music.loop);
		// The sound button at (100, 100) and the music button at (250, 100) each flip their flag
		// and swap to their Off sprite; the music button also stops or restarts the looping scene
		// music.
		Engine.Tap(100, 100);
		Assert.False(AppController.isSound);
		Assert.Equal("SoundOff", Find<SpriteRenderer>("Sound").sprite.name);
		Assert.Equal(Click, Android[^1]);
		Engine.Tap(100, 100);
		Assert.True(AppController.isSound);
		Assert.Equal("Sound", Find<SpriteRenderer>("Sound").sprite.name);

		Engine.Tap(250, 100);
		Assert.False(AppController.isMusic);
		Assert.False(music.isPlaying);
		Assert.Equal("MusicOff", Find<SpriteRenderer>("Music").sprite.name);
		Engine.Tap(250, 100);
		Assert.True(AppController.isMusic);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void AButtonFiresOnceATapAndAgainOnlyAfterTheFingerLifts()
	{
		StartAt(1);
		Engine.Frame(TouchPhase.Began, 250, 100);
		// A finger held down fires the button once; it fires again only after the touch ends.
		Engine.Frame(TouchPhase.Began, 250, 100);
		Assert.False(AppController.isMusic);
		Engine.Frame(TouchPhase.Ended, 250, 100);
		Engine.Frame(TouchPhase.Began, 250, 100);
		Assert.True(AppController.isMusic);
	}

	[Fact]
	public void MoreGamesAndRateUsLogAndOpenTheStore()
	{
		StartAt(1);
		Engine.Tap(1030, 100);
		Assert.Equal("generateGAEvent(UX, touch, MoreGames, null)", Android[^1]);
		Engine.Tap(1180, 100);
		Assert.Equal("generateGAEvent(UX, touch, RateUs, null)", Android[^1]);
		// Each button logs its analytics event, then opens its store address.
		Assert.Equal(new[] { "market://search?q=pub:GARVAVEX", "market://details?id=com.garvavex.icesmoothiesmakertwo" }, Application.openedURLs);
	}

	[Fact]
	public void GameplayMusicIsOnePersistentLoopUntilTheMenuStopsIt()
	{
		AppController.flavorNumber = 1;
		StartAt(2);
		AudioSource music = Find<AudioSource>("GamePlayM");
		Assert.True(music.isPlaying && music.loop);
		// The gameplay music is one looping source at volume 0.4, and it survives the move to
		// decorating as the same object.
		Assert.Equal(0.4f, music.volume);
		Load(3);
		Assert.Same(music, Find<AudioSource>("GamePlayM"));
		Assert.True(music.isPlaying);
		Load(1);
		// Loading the menu destroys it, and making starts a new one.
		Assert.False(music);
		Assert.Null(GameObject.Find("GamePlayM"));
		Load(2);
		Assert.True(Find<AudioSource>("GamePlayM").isPlaying);
	}

	[Fact]
	public void BackQuitsTheSplashAndElsewhereLoadsThePreviousLevel()
	{
		StartAt(0);
		Key(KeyCode.Escape);
		// Back on the splash quits; on making it loads level 1.
		Assert.True(Application.quit);
		Load(2);
		Key(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BackClosesAnOpenDialogueOrAVisibleAdFirst()
	{
		StartAt(2);
		AppController.showPurchaseDialogue = true;
		Engine.Frame();
		Key(KeyCode.Escape);
		// An open dialogue takes the first back press and a visible ad the next, and neither press
		// loads a level.
		Assert.False(AppController.isDialogue || AppController.showPurchaseDialogue);
		CBBinding.cacheInterstitial("MainMenu");
		CBBinding.showInterstitial("MainMenu");
		Key(KeyCode.Escape);
		Assert.False(CBBinding.isImpressionVisible());
		Assert.Equal(new[] { 0, 2 }, Application.levelsLoaded);
	}

	[Fact]
	public void AdsInitOnceAcrossLevelsAgainAfterDisableAndGetPauses()
	{
		StartAt(1);
		Find("ChartBoost").SetActive(false);
		Find("ChartBoost").SetActive(true);
		Engine.Broadcast("OnApplicationPause", true);
		Load(0);
		// Toggling the ChartBoost object destroys and re-inits the ads, and a pause is passed on;
		// going back to the splash does not init again.
		Assert.Equal(new[] { "init", "destroy", "init", "pause True" }, CBBinding.calls);
	}

	[Fact]
	public void MainMenuButtonShowsTheCachedMenuAdOncePerPress()
	{
		Decorate();
		Find("Buttons").SetActive(true);
		CBBinding.cacheInterstitial("MainMenu");
		Engine.Tap(100, 60);
		// With a menu ad cached, the menu button sets the flag; the menu level then shows that ad
		// once, clears the flag and leaves Admob off.
		Assert.True(AppController.chartBoostMainMenu);
		Load(1);
		Assert.Equal("showInterstitial MainMenu", CBBinding.calls[^1]);
		Assert.True(CBBinding.isImpressionVisible());
		Assert.False(Find("Admob").activeSelf);
		Assert.False(AppController.chartBoostMainMenu);
	}

	[Fact]
	public void MenuAdFallsBackToAdmobAndTapsWaitWhileAnAdShows()
	{
		Decorate();
		Find("Buttons").SetActive(true);
		CBBinding.cacheInterstitial("GameLoopEnd");
		CBBinding.showInterstitial("GameLoopEnd");
		Engine.Tap(100, 60);
		// The menu button is ignored while the end-of-round ad shows. After back closes it, a
		// press with no menu ad cached makes the next menu load, and only that one, show Admob.
		Assert.Equal(3, Application.loadedLevel);
		CBBinding.onBackPressed();
		Engine.Tap(100, 60);
		Load(1);
		Assert.True(Find("Admob").activeSelf);
		Load(1);
		Assert.False(Find("Admob").activeSelf);
	}

	[Fact]
	public void EachSceneLogsItsScreenView()
	{
		AppController.flavorNumber = 1;
		StartAt(1);
		Load(2);
		Load(3);
		// The list holds exactly these four calls: one screen view per level, in load order.
		Assert.Equal(new[] { "generateGAScreenView(Splash)", "generateGAScreenView(MainMenu)", "generateGAScreenView(Making)", "generateGAScreenView(Decorating)" }, Android);
	}
}
