/*
 * Checks the decorating level from end to end. Each test launches at level 3 through Decorate,
 * taps or drags at design coordinates and runs frames. It then asserts on named objects' sprites,
 * active flags and alpha, on AppController statics, saved player prefs, and the recorded Android
 * and CBBinding calls. Unlocks depend on AppController.gamePlayed, which a first launch sets to 1
 * and each level's first Done raises by one, so the rounds an item still needs follow from that
 * count.
 */
using Chartboost;
using UnityEngine;
using Xunit;

// Decorating, finishing a round, drinking, the unlock purchase. Category rows stand
// at (1140, 470) and (1140, 270); strip item i at (95 + 160i, 630); items 0 and 1 open from round 1,
// 2 and 3 from round 2, 7 from round 5. Done is at (800, 250), Drink at (640, 60), the drink at
// (400, 300); the dialogue's Buy at (590, 80) and Close at (910, 80).
public class DecoratingTests : Game
{
	/// <summary>
	/// Opens the first category row, whose strip is "Strip 0" and whose items change the Glass
	/// sprite.
	/// </summary>
	static void OpenGlasses()
	{
		Engine.Tap(1140, 470);
		Engine.Frame();
	}

	/// <summary>
	/// The names compared are resource paths, since the stub Resources.Load makes each sprite from
	/// its path: "Glass" for the bare glass, "Glass/glass2" after strip item 1.
	/// </summary>
	static string GlassSprite { get { return Find<SpriteRenderer>("Glass").sprite.name; } }

	[Fact]
	public void ACategoryShowsItsStripAndAnUnlockedItemDecorates()
	{
		Decorate();
		Engine.Tap(1140, 270);
		// The second row's strip shows at once, with no frame run after the tap.
		Assert.True(Find("Strip 1").activeSelf);
		OpenGlasses();
		Assert.True(Find("Strip 0").activeSelf);
		// Opening one category hides the strips of the others.
		Assert.False(Find("Strip 1").activeSelf || Find("Strip 9").activeSelf);
		// x 255 = 95 + 160·1, so this is strip item 1, open from round 1, which gives the glass2
		// art.
		Engine.Tap(255, 630);
		Assert.Equal("Glass/glass2", GlassSprite);
		Assert.Equal(Click, Android[^1]);

		// Rows 10 apart: a tap on the lower edge of the first row opens the first, not the next.
		Find<ItemButtonScroller>("ScrollerItems").buttonMargin = new Vector2(0, 10);
		// Row 1 is opened first so that the last check shows the tap at 390 switching to row 0,
		// not a strip left open.
		Engine.Tap(1140, 270);
		Engine.Tap(1140, 390);
		Assert.True(Find("Strip 0").activeSelf);
	}

	[Fact]
	public void ALockedItemAsksForRoundsUntilARoundPlayedOpensIt()
	{
		Decorate();
		OpenGlasses();
		// x 415 gives item 2, which opens from round 2; with gamePlayed 1 from the first launch,
		// the dialogue asks for 2 − 1 = 1 more round and the glass keeps its art.
		Engine.Tap(415, 630);
		Assert.True(AppController.showPurchaseDialogue);
		Assert.Equal(1, AppController.toPlay);
		Assert.Equal("Glass", GlassSprite);
		// Done still counts the round while the purchase dialogue is open.
		Engine.Tap(800, 250);
		Assert.Equal(1, AppController.gamePlayed);
		Engine.Tap(910, 80);
		Assert.False(AppController.isDialogue || AppController.showPurchaseDialogue);
		// A second Done in the same level adds nothing, so gamePlayed stays 2.
		Engine.Tap(800, 250);
		Assert.Equal(2, AppController.gamePlayed);

		// Only after the level reloads does gamePlayed 2 open item 2.
		Load(3);
		Engine.Frame();
		OpenGlasses();
		Engine.Tap(415, 630);
		Assert.Equal("Glass/glass3", GlassSprite);
	}

	[Fact]
	public void ScrollersTellDragsFromTapsAndFlingsCoastToAStop()
	{
		Decorate();
		OpenGlasses();
		SubItemScroller strip = Find<SubItemScroller>("Strip 0");
		// A 10-unit leftward drag on the strip is a fling, not a tap: no item is chosen, and the
		// strip keeps moving after the finger lifts, slowing to a stop.
		Engine.Drag(700, 630, 690, 630);
		Engine.Frames(5);
		float coasting = strip.scrollPosition.x;
		Engine.Frames(40);
		float stopped = strip.scrollPosition.x;
		Engine.Frames(20);
		Assert.Equal("Glass", GlassSprite);
		// After 5 frames the strip is past 11 but short of where it stops, which lies between 200
		// and 349; 20 more frames leave it there.
		Assert.InRange(coasting, 11, stopped - 1);
		Assert.InRange(stopped, 200, 349);
		Assert.Equal(stopped, strip.scrollPosition.x);

		ItemButtonScroller list = Find<ItemButtonScroller>("ScrollerItems");
		// A short drag on the category list opens no strip; after coasting, the list rests at 200
		// on y, which brings row 9 under a tap at 260.
		Engine.Drag(1140, 270, 1140, 280);
		Engine.Frames(60);
		Assert.False(Find("Strip 1").activeSelf);
		Assert.Equal(200, list.scrollPosition.y);
		Engine.Tap(1140, 260);
		Assert.True(Find("Strip 9").activeSelf);

		// On a screen of another shape the strip scrolls as far as its last item and no further.
		Screen.height = 800;
		Load(3);
		// On this taller screen, the tap that opens strip 0 lands at y 510 rather than 470.
		Engine.Tap(1140, 510);
		Engine.Frame();
		// The 1000-unit drag overshoots, so 350 is the strip's end limit, not where the fling
		// would come to rest.
		Engine.Drag(1200, 700, 200, 700);
		Engine.Frames(60);
		Assert.Equal(350, Find<SubItemScroller>("Strip 0").scrollPosition.x, 3);
	}

	[Fact]
	public void DoneCountsAndSavesTheRoundOnceShowsTheAdAndTheButtons()
	{
		Decorate();
		// With an end-of-round ad cached, Done shows it instead of enabling Admob.
		CBBinding.cacheInterstitial("GameLoopEnd");
		// Two Done taps from gamePlayed 1 give 2: the round counts once, and the analytics event
		// carries the new count.
		Engine.Tap(800, 250);
		Engine.Tap(800, 250);
		Assert.Equal(2, AppController.gamePlayed);
		Assert.Equal(2, PlayerPrefs.GetInt("GamePlayed"));
		Assert.Equal(new[] { Click, "generateGAEvent(UX, GamePlayed, 2, null)" }, Android.GetRange(Android.Count - 2, 2));
		Assert.True(CBBinding.isImpressionVisible());
		Assert.False(Find("Admob").activeSelf);
		Assert.True(Find("Buttons").activeSelf);
		Assert.False(Find("ScrollerItems").activeSelf);
	}

	[Fact]
	public void DoneWithNoAdCachedEnablesAdmob()
	{
		Decorate();
		// With no ad cached, Done falls back to Admob.
		Engine.Tap(800, 250);
		Assert.True(Find("Admob").activeSelf);
	}

	[Fact]
	public void TheChosenFlavourIsDrunkWhileTheFingerHoldsIt()
	{
		// Flavour 2 stands for the one chosen in making, and the smoothie takes its art.
		Decorate(2);
		Assert.Equal("Flavor2", Find<SpriteRenderer>("Smoothie").sprite.name);
		Engine.Tap(800, 250);
		// Tapping Drink logs the event and hides the button; drinking itself waits for the finger
		// on the drink.
		Engine.Tap(640, 60);
		Assert.True(AppController.isDrinking);
		Assert.Equal("generateGAEvent(UX, touch, Drink, null)", Android[^1]);
		Assert.False(Find("DrinkBtn").activeSelf);
		AudioSource sound = Find<AudioSource>("Drink");
		Engine.Frame(TouchPhase.Began, 400, 300);
		// Held for 100 frames at the stub's 0.02 deltaTime, layer 8 fades to alpha 0.6 while the
		// drinking sound loops.
		for (int i = 0; i < 100; i++)
			Engine.Frame(TouchPhase.Stationary, 400, 300);
		Assert.True(sound.isPlaying && sound.loop);
		Assert.Equal(0.6f, Find<SpriteRenderer>("Layer 8").color.a, 3);
		// Lifting the finger stops the sound.
		Engine.Frame(TouchPhase.Ended, 400, 300);
		Assert.False(sound.isPlaying);

		// A scene that gives fewer than nine drinking objects fades the ones it gives.
		Load(2);
		// The level is built by hand rather than through Load, so that its drinking objects can be
		// cut to four before any frame runs.
		Application.LoadLevel(3);
		Levels.Build(3);
		Drinking drinking = Find<Drinking>("Drink");
		drinking.drinkingObjects = drinking.drinkingObjects[..4];
		Engine.Frames(2);
		Engine.Tap(800, 250);
		Engine.Tap(640, 60);
		Engine.Frame(TouchPhase.Began, 400, 300);
		Engine.Frame(TouchPhase.Stationary, 400, 300);
		// One held frame takes the straw's alpha from 1 to 0.996.
		Assert.Equal(0.996f, Find<SpriteRenderer>("Straw").color.a, 3);
	}

	[Fact]
	public void DrinkingWaitsForTheDrinkTapAndStopsOnceTheDrinkIsGone()
	{
		Decorate();
		CBBinding.cacheInterstitial("GameLoopEnd");
		Engine.Tap(800, 250);
		// While the end-of-round ad is visible, the Drink tap does not start drinking; the back
		// press closes the ad first.
		Engine.Tap(640, 60);
		Assert.False(AppController.isDrinking);
		CBBinding.onBackPressed();
		Engine.Tap(640, 60);
		Engine.Frame(TouchPhase.Began, 400, 300);
		// 300 held frames empty the glass to near-zero alpha; later frames and a fresh touch
		// change nothing and leave the sound off.
		for (int i = 0; i < 300; i++)
			Engine.Frame(TouchPhase.Stationary, 400, 300);
		float gone = Find<SpriteRenderer>("Glass").color.a;
		Engine.Frames(10);
		Engine.Frame(TouchPhase.Began, 400, 300);
		Assert.InRange(gone, 0, 0.004f);
		Assert.Equal(gone, Find<SpriteRenderer>("Glass").color.a);
		Assert.False(Find<AudioSource>("Drink").isPlaying);

		// A new decorating level starts with a full glass, and touching the drink without tapping
		// Drink leaves it at alpha 1.
		Load(2);
		Load(3);
		Engine.Frame(TouchPhase.Began, 400, 300);
		Engine.Frame(TouchPhase.Stationary, 400, 300);
		Assert.Equal(1, Find<SpriteRenderer>("Glass").color.a);
	}

	[Fact]
	public void BuyAsksBillingWhichLeavesItemsLockedUntilAPurchaseSucceeds()
	{
		Decorate();
		OpenGlasses();
		// x 1215 gives item 7, open from round 5; with gamePlayed 1, the dialogue text, read from
		// its private field, asks for 5 − 1 = 4 more rounds.
		Engine.Tap(1215, 630);
		Engine.Frame();
		Assert.StartsWith("Make 4 more ", (string)typeof(InAppDialogue).GetField("inAppText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Find<InAppDialogue>("InAppDialogue")));
		// Buy logs the event and asks billing, but until billing reports success nothing unlocks
		// and the dialogue stays open.
		Engine.Tap(590, 80);
		Assert.Equal(new[] { Click, "generateGAEvent(UX, Purchased, Buy, null)", "purchaseUnlockAll()" }, Android.GetRange(Android.Count - 3, 3));
		Assert.Equal(0, AppController.isPurchased);
		Assert.True(AppController.showPurchaseDialogue);
		Engine.Tap(910, 80);
		Assert.False(AppController.isDialogue || AppController.showPurchaseDialogue);
		// Item 7 is still locked after the dialogue closes.
		Engine.Tap(1215, 630);
		Assert.Equal("Glass", GlassSprite);

		// A reported success saves the purchase, logs it and closes the dialogue; after one frame,
		// item 7 gives glass8.
		Find<Purchased>("Purchased").OnPurchaseSuccess();
		Assert.Equal(1, PlayerPrefs.GetInt("GamePurchased"));
		Assert.Equal("generateGAEvent(UX, Purchased, Done, null)", Android[^1]);
		Assert.False(AppController.isDialogue || AppController.showPurchaseDialogue);
		Engine.Frame();
		Engine.Tap(1215, 630);
		Assert.Equal("Glass/glass8", GlassSprite);
	}
}
