/*
 * Checks the making level. Each test launches at level 2, then Place, OpenFlavours and Pour tap or
 * drag at design coordinates and call the animation-event methods directly, in place of their
 * clips. Progress lives in AppController.ingrediantsOnTableComplete, at two steps per ingredient
 * (opening and placing), so five placed ingredients give 10 and a chosen flavour makes 11.
 * AppController.ingrediantsInBlender counts the poured items, up to six. At each step, input meant
 * for a later step is ignored.
 */
using UnityEngine;
using Xunit;

// Ingredients, flavour, pouring and blending. Ingredient k's lid sits at (60, y) and
// the ingredient at (180, y), y = 640 - 130k; its table place is at (460 + 110k, 250).
public class MakingTests : Game
{
	/// <summary>
	/// Rows run down from 640: k 0 gives 640, k 4 gives 120.
	/// </summary>
	static float Y(int k) { return 640 - 130 * k; }

	// The player opens ingredient k (the opening clip counts a step) and drags it onto the table.
	static void Place(int k)
	{
		Engine.Tap(60, Y(k));
		Find<IngrediantIncrementer>("Shelf " + k).Increment();
		Engine.Drag(180, Y(k), 460 + 110 * k, 250);
		Engine.Frame();
	}

	static void OpenFlavours()
	{
		for (int k = 0; k < 5; k++)
			Place(k);
		Engine.Tap(640, 600);
		// The tap at (640, 600) opens the flavour choice, whose taps stay off until
		// EnableFlavorTouch is called.
		Find<FlavorTouchEnabler>("FlavorChoice").EnableFlavorTouch();
	}

	// Pours item j, with the events its clip calls.
	static void Pour(int j)
	{
		// Item j sits at x 400 + 100j, so item 1 is at 500 and item 6 at 1000. The calls after the
		// tap are its clip's events in order, and ActivateTouch ends the pour so the next item can
		// pour.
		Engine.Tap(400 + 100 * j, 150);
		TableItemTap item = Find<TableItemTap>("Pour " + j);
		item.PlaySound();
		item.ActivateBlenderItem();
		item.StopSound();
		item.ActivateTouch();
	}

	[Fact]
	public void IngredientsOpenAndArePlacedInStepOrder()
	{
		// Stale values are set first to show that loading level 2 zeroes them.
		AppController.ingrediantsOnTableComplete = 7;
		AppController.ingrediantsInBlender = 3;
		AppController.flavorTouchEnable = true;
		StartAt(2);
		Assert.Equal(0, AppController.ingrediantsOnTableComplete + AppController.ingrediantsInBlender);
		Assert.False(AppController.flavorTouchEnable);
		Engine.Tap(300, 650);
		// A second tap on the fridge fires no second Doors trigger.
		Engine.Tap(300, 650);
		Assert.Equal(new[] { "Doors" }, Find<Animator>("Fridge").triggers);

		Engine.Tap(60, Y(0));
		Assert.Equal(new[] { "Open" }, Find<Animator>("Shelf 0").triggers);
		Find<IngrediantIncrementer>("Shelf 0").Increment();
		Engine.Frame(TouchPhase.Began, 190, 650);
		// The ingredient moves by the touch delta, not to the finger: (180, 640) + (60, −50) =
		// (240, 590). Its table place shows while it is dragged.
		Engine.Frame(TouchPhase.Moved, 250, 600, 60, -50);
		Assert.Equal(new Vector3(240, 590, 0), Find("Ingredient 0").transform.position);
		Assert.True(Find("Table 0").activeSelf);
		// Released on its place at (460, 250), the ingredient shows there at full alpha, and the
		// count goes from 1 to 2.
		Engine.Drag(250, 600, 470, 260);
		Assert.True(Find<SpriteRenderer>("Table 0").color.a >= 1);
		Assert.Equal(2, AppController.ingrediantsOnTableComplete);
		Assert.True(Find("SideBar 0").activeSelf);
		Assert.False(Find("Ingredient 0").activeSelf);

		for (int k = 1; k < 5; k++)
			Place(k);
		// Five ingredients at two steps each make 10; the side bar then slides out and the arrow
		// shows.
		Assert.Equal(10, AppController.ingrediantsOnTableComplete);
		Assert.Equal(new[] { "Out" }, Find<Animator>("SideBarPanel").triggers);
		Assert.True(Find("Arrow").activeSelf);
	}

	[Fact]
	public void AnItemOutOfItsStepOrLetGoOffTheTableStaysPut()
	{
		StartAt(2);
		// Lid 1 ignores a tap while the count asks for ingredient 0, and an ingredient not yet
		// opened cannot be dragged.
		Engine.Tap(60, Y(1));
		Assert.Empty(Find<Animator>("Shelf 1").triggers);
		Engine.Drag(180, Y(0), 300, 400);
		Assert.Equal(new Vector3(180, Y(0), 0), Find("Ingredient 0").transform.position);

		Engine.Tap(60, Y(0));
		Find<IngrediantIncrementer>("Shelf 0").Increment();
		// Let go off the table, the ingredient stays where released for that frame and returns to
		// the shelf on the next, with no step counted.
		Engine.Drag(180, Y(0), 300, 450);
		Assert.Equal(new Vector3(300, 450, 0), Find("Ingredient 0").transform.position);
		Engine.Frame();
		Assert.Equal(new Vector3(180, Y(0), 0), Find("Ingredient 0").transform.position);
		Assert.False(Find("Table 0").activeSelf);
		Assert.Equal(1, AppController.ingrediantsOnTableComplete);
	}

	[Fact]
	public void AnUnlockedFlavourIsChosenAndCounted()
	{
		StartAt(2);
		OpenFlavours();
		Assert.True(Find("FlavorChoice").activeSelf);
		Assert.False(Find("Arrow").activeSelf);
		// Flavours 1 to 3 sit at x 590, 740 and 890. Choosing 2 sets its art on the plate, blender
		// and single plate, and adds the eleventh step.
		Engine.Tap(740, 400);
		Assert.Equal(2, AppController.flavorNumber);
		Assert.Equal("Flavor2", Find<SpriteRenderer>("FlavorPlate").sprite.name);
		Assert.Equal("FlavorSingle2", Find<SpriteRenderer>("BlenderFlav1").sprite.name);
		Assert.Equal("FlavorSingle2", Find<SpriteRenderer>("FlavorSinglePlate").sprite.name);
		Assert.Equal(11, AppController.ingrediantsOnTableComplete);
		Assert.False(Find("FlavorChoice").activeSelf);
		Assert.True(Find("TableItemsAnim").activeSelf);
	}

	[Fact]
	public void ALockedFlavourOpensTheDialogueUntilThePurchaseUnlocksIt()
	{
		StartAt(2);
		OpenFlavours();
		// Flavour 3 is locked at gamePlayed 1: the dialogue asks for 2 more rounds, so it opens
		// from round 3, and nothing is chosen or counted.
		Engine.Tap(890, 400);
		Assert.True(AppController.showPurchaseDialogue);
		Assert.Equal(2, AppController.toPlay);
		Assert.Equal(0, AppController.flavorNumber);
		Assert.Equal(10, AppController.ingrediantsOnTableComplete);

		Find<Purchased>("Purchased").OnPurchaseSuccess();
		// The lock hides only once a frame has run after the purchase.
		Engine.Frame();
		Assert.False(Find("Lock 3").activeSelf);
		Engine.Tap(890, 400);
		Assert.Equal(3, AppController.flavorNumber);
	}

	[Fact]
	public void FlavourTapsWaitForTheEnablerAndTheirLayer()
	{
		StartAt(2);
		for (int k = 0; k < 5; k++)
			Place(k);
		Engine.Tap(640, 600);
		Engine.Frame();
		Engine.Tap(590, 400);
		Assert.Equal(0, AppController.flavorNumber);
		Find<FlavorTouchEnabler>("FlavorChoice").EnableFlavorTouch();
		// A flavour whose object is off layer 8 ignores taps even once enabled.
		Find("Flavor 1").layer = 0;
		Engine.Tap(590, 400);
		Assert.Equal(0, AppController.flavorNumber);
		Find("Flavor 1").layer = 8;
		Engine.Tap(590, 400);
		Assert.Equal(1, AppController.flavorNumber);
	}

	[Fact]
	public void SixItemsPouredOneAtATimeAreBlendedThenNextLoadsDecorating()
	{
		StartAt(2);
		OpenFlavours();
		Engine.Tap(590, 400);
		for (int j = 1; j <= 5; j++)
			Pour(j);
		// The red button does nothing before the sixth item is in.
		Engine.Tap(1150, 300);
		Assert.False(Find<AudioSource>("Blender").isPlaying);
		Assert.False(Find("RedButton").activeSelf);
		Pour(6);
		Engine.Frame();
		Assert.Equal(6, AppController.ingrediantsInBlender);
		Assert.True(Find("InBlender 6").activeSelf);
		Assert.True(Find("RedButton").activeSelf && Find("BlenderTop").activeSelf);

		Engine.Tap(1150, 300);
		Assert.True(Find("Blend 1").activeSelf);
		Assert.True(Find<AudioSource>("Blender").isPlaying);
		Assert.False(Find("BlenderItems").activeSelf);
		// At the stub's 0.02 s deltaTime, 240 frames are 4.8 s and 260 are 5.2 s. Blending
		// therefore ends at about 5 s: Next shows, the sound stops and the blend animation freezes
		// at speed 0.
		Engine.Frames(240);
		Assert.False(Find("Next").activeSelf);
		Engine.Frames(20);
		Assert.True(Find("Next").activeSelf);
		Assert.False(Find<AudioSource>("Blender").isPlaying);
		Assert.Equal(0, Find<Animator>("Blend 1").speed);
		Engine.Tap(1180, 80);
		// A second tap on Next loads nothing more, so the levels stay 0, 2, 3.
		Engine.Tap(1180, 80);
		Assert.Equal(new[] { 0, 2, 3 }, Application.levelsLoaded);
	}

	[Fact]
	public void ASecondItemCannotPourWhileOneIsPouring()
	{
		StartAt(2);
		OpenFlavours();
		Engine.Tap(590, 400);
		Engine.Tap(500, 150);
		// Item 2 ignores its tap while item 1 is still pouring; item 1's ActivateTouch event frees
		// it.
		Engine.Tap(600, 150);
		Assert.Empty(Find<Animator>("Pour 2").triggers);
		Find<TableItemTap>("Pour 1").ActivateTouch();
		Engine.Tap(600, 150);
		Assert.Equal(new[] { "Pour" }, Find<Animator>("Pour 2").triggers);
	}
}
