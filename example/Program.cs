// The start: plays one round as a player would, through the game's own scripts run by the stand-in
// engine, and prints one line a step with what the game's code computed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// built counts the entries of levelsLoaded already built. androidSeen and adsSeen count the
	/// calls already printed.
	/// </summary>
	static int built, androidSeen, adsSeen;

	public static void Main()
	{
		Application.LoadLevel(0);
		Frames(1);
		Say("splash: GamePlayed " + PlayerPrefs.GetInt("GamePlayed") + ", GamePurchased " + PlayerPrefs.GetInt("GamePurchased"));
		Frames(255);
		Say("after 5 s: level " + Application.loadedLevel + ", menu music playing " + Audio("Scene").isPlaying);
		Tap(640, 360);
		Say("Play: level " + Application.loadedLevel + ", cached " + string.Join(", ", Chartboost.CBBinding.cached));
		Tap(300, 650);
		Say("door: fridge animator " + string.Join(", ", Find("Fridge").GetComponent<Animator>().triggers) + ", gameplay music playing " + Audio("GamePlayM").isPlaying);
		for (int k = 0; k < 5; k++) {
			float y = 640 - 130 * k;
			Tap(60, y);
			// Called directly, in place of the step that the lid's opening clip counts.
			Find("Shelf " + k).GetComponent<IngrediantIncrementer>().Increment();
			// Drags from the ingredient's spot onto its table target, using the positions Levels
			// gives them.
			Engine.Drag(180, y, 460 + 110 * k, 250);
			Frames(1);
			Say("ingredient " + k + ": opened and placed, table item alpha " + Find("Table " + k).GetComponent<SpriteRenderer>().color.a + ", step " + AppController.ingrediantsOnTableComplete);
		}
		Say("sidebar: " + string.Join(", ", Find("SideBarPanel").GetComponent<Animator>().triggers) + ", arrow shown " + Find("Arrow").activeSelf);
		Tap(640, 600);
		// Called directly, as the panel's animation event would be, so flavour taps get through.
		Find("FlavorChoice").GetComponent<FlavorTouchEnabler>().EnableFlavorTouch();
		Say("flavour choice open " + Find("FlavorChoice").activeSelf + ", arrow shown " + Find("Arrow").activeSelf);
		Tap(590, 400);
		Say("flavour " + AppController.flavorNumber + " chosen: plate " + Find("FlavorPlate").GetComponent<SpriteRenderer>().sprite + ", step " + AppController.ingrediantsOnTableComplete);
		for (int j = 1; j <= 6; j++) {
			Tap(400 + 100 * j, 150);
			TableItemTap item = Find("Pour " + j).GetComponent<TableItemTap>();
			// The pour item's steps run directly, one after another, for each of the six items.
			item.PlaySound();
			item.ActivateBlenderItem();
			item.StopSound();
			item.ActivateTouch();
			Frames(1);
			Say("pour " + j + ": items in blender " + AppController.ingrediantsInBlender + ", red button shown " + Find("RedButton").activeSelf);
		}
		Tap(1150, 300);
		Say("blend: flavour " + AppController.flavorNumber + " blending " + Find("Blend " + AppController.flavorNumber).activeSelf + ", noise " + Audio("Blender").isPlaying);
		Frames(251);
		Say("after 5 s: Next shown " + Find("Next").activeSelf + ", noise " + Audio("Blender").isPlaying + ", animation speed " + Find("Blend 1").GetComponent<Animator>().speed);
		Tap(1180, 80);
		Say("Next: level " + Application.loadedLevel + ", glass shows " + Find("Smoothie").GetComponent<SpriteRenderer>().sprite);
		Frames(1);
		Tap(1140, 470);
		Say("category glass: strip shown " + Find("Strip 0").activeSelf);
		Frames(1);
		Tap(255, 630);
		Say("item 2: decoration sprite " + Find("Glass").GetComponent<SpriteRenderer>().sprite);
		Tap(800, 250);
		Say("Done: rounds played " + AppController.gamePlayed + ", saved " + PlayerPrefs.GetInt("GamePlayed") + ", buttons shown " + Find("Buttons").activeSelf + ", strips shown " + Find("ScrollerItems").activeSelf);
		Input.keysDown.Add(KeyCode.Escape);
		Frames(1);
		Say("back key: ad closed " + !Chartboost.CBBinding.isImpressionVisible() + ", level " + Application.loadedLevel);
		Tap(640, 60);
		Say("Drink: drinking " + AppController.isDrinking);
		// One touch-down, then 260 held frames. Alpha falls 0.004 a frame, so it passes below zero
		// after about 250.
		Engine.Frame(TouchPhase.Began, 400, 300);
		for (int i = 0; i < 260; i++)
			Engine.Frame(TouchPhase.Stationary, 400, 300);
		Say("held 5 s: drink alpha " + Find("Smoothie").GetComponent<SpriteRenderer>().color.a + ", sound " + Audio("Drink").isPlaying);
		Engine.Frame(TouchPhase.Ended, 400, 300);
		Say("let go: sound " + Audio("Drink").isPlaying);
	}

	// Builds each level that the game loaded since the last look, as the engine would load its scene.
	static void Sync()
	{
		// Levels are built in load order and each exactly once, even if several loaded within one
		// frame.
		while (built < Application.levelsLoaded.Count)
			Levels.Build(Application.levelsLoaded[built++]);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			Sync();
			Engine.Frame();
		}
		// A final sync builds a level loaded during the last frame before the caller looks at it.
		Sync();
	}

	static void Tap(float x, float y)
	{
		Engine.Tap(x, y);
		Frames(1);
	}

	static GameObject Find(string name)
	{
		return Engine.Named(name);
	}

	static AudioSource Audio(string name)
	{
		return Find(name).GetComponent<AudioSource>();
	}

	// Prints the step with the Android and ad calls made since the last line.
	static void Say(string step)
	{
		List<string> android = AndroidJavaClass.currentActivity.calls, ads = Chartboost.CBBinding.calls;
		// Skip prints only the calls made since the previous line.
		Console.WriteLine(step + " | android: " + string.Join("; ", android.Skip(androidSeen)) + " | ads: " + string.Join("; ", ads.Skip(adsSeen)));
		androidSeen = android.Count;
		adsSeen = ads.Count;
	}
}
