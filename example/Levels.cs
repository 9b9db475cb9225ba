// The engine's part of a scene load: builds in code the objects that each level's scripts need, with
// their fields set as the scene would set them. There are no scene files; the art is a blank
// placeholder sprite. Positions are screen pixels (the stand-in camera maps them one to one).
using UnityEngine;

/// <summary>
/// Builds one level's objects in code, once for each level index as it is loaded. Every object gets
/// a sprite renderer, so any of them can be faded or hidden.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Side in pixels of every placeholder sprite and tap collider, so a tap hits an object within
	/// 50 pixels of its position on each axis.
	/// </summary>
	const float Size = 100;

	/// <summary>
	/// level must be 0 to 3. screens[level] throws outside that range, and every level above 2
	/// builds the decorating scene.
	/// </summary>
	public static void Build(int level)
	{
		// The camera comes first so Camera.main exists for the scripts' touch conversions.
		GameObject camera = Obj("Main Camera", 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<bgMultiRes>();
		GameObject scene = Obj("Scene", 0, 0);
		string[] screens = { "Splash", "MainMenu", "Making", "Decorating" };
		scene.AddComponent<Back>().currentLvl = level;
		// Screen names are indexed by level, so their order must match the level numbers.
		scene.AddComponent<GAScreenLog>().screenName = screens[level];
		if (level == 0)
			Splash(scene);
		else if (level == 1)
			Menu(scene);
		else if (level == 2)
			Making(scene);
		else
			Decorating(scene);
	}

	static void Splash(GameObject scene)
	{
		scene.AddComponent<GoogleAnalytics>();
		scene.AddComponent<SoundPoolInit>();
		scene.AddComponent<GamePlayedCount>();
		scene.AddComponent<LoadingYield>();
		Obj("Purchased", 0, 0).AddComponent<Purchased>();
		GUISkin skin = new GUISkin();
		skin.label.normal.background = new Texture2D(700, 400);
		skin.customStyles = new[] { Style("buy", 200, 80), Style("close", 200, 80), Style("text", 0, 0) };
		Obj("InAppDialogue", 0, 0).AddComponent<InAppDialogue>().newSkin = skin;
		Obj("ChartBoost", 0, 0).AddComponent<ChartBoostInit>();
	}

	static void Menu(GameObject scene)
	{
		scene.AddComponent<MainMenuSound>().SoundClip = new AudioClip();
		scene.AddComponent<StopGamePlay>();
		// Starts inactive and is handed to ChartBoostCall.
		scene.AddComponent<ChartBoostCall>().admob = Obj("Admob", 0, 0, null, false);
		MenuButton("Play", 640, 360, 0, 2);
		MenuButton("Sound", 100, 100, 1, 0);
		MenuButton("Music", 250, 100, 1, 1);
		MenuButton("MoreGames", 1030, 100, 2, 0);
		MenuButton("RateUs", 1180, 100, 2, 1);
	}

	// Ingredient k: its lid opens at step 2k (the opening clip then counts a step), and it is placed
	// at step 2k + 1. The flavour box opens at step 10; pouring runs at step 11.
	static void Making(GameObject scene)
	{
		Obj("GamePlayM", 0, 0).AddComponent<GamePlaySound>().SoundClip = new AudioClip();
		scene.AddComponent<ResetIngrediants>();
		GameObject fridge = Obj("Fridge", 300, 650);
		fridge.AddComponent<Animator>();
		// The door is a child of the fridge at the same point, so tapping the fridge's spot
		// reaches openDoor.
		Tappable("Door", 300, 650, fridge).AddComponent<openDoor>();
		GameObject table = Obj("TableItems", 0, 0), sideBar = Obj("SideBar", 0, 0);
		for (int k = 0; k < 5; k++) {
			// Shelves step 130 pixels down from y 640, so shelf 4 sits at y 120.
			GameObject shelf = Obj("Shelf " + k, 60, 640 - 130 * k);
			shelf.AddComponent<Animator>();
			shelf.AddComponent<IngrediantIncrementer>();
			Tappable("Lid " + k, 60, 640 - 130 * k, shelf).AddComponent<OpenItems>().itemNumber = 2 * k;
			// Each ingredient sits 120 pixels right of its shelf and has no parent, so dragging it
			// moves nothing else.
			IngrediantPlacement item = Tappable("Ingredient " + k, 180, 640 - 130 * k).AddComponent<IngrediantPlacement>();
			item.itemNumber = 2 * k + 1;
			// Targets step 110 pixels right from x 460, so target 4 is at 900. The target starts
			// hidden, and both it and its shadow stay at half alpha until the ingredient lands.
			item.tableItem = Faded(Obj("Table " + k, 460 + 110 * k, 250, table, false));
			item.tableItemShadow = Faded(Obj("Shadow " + k, 460 + 110 * k, 240, table));
			item.sideBarItem = Obj("SideBar " + k, 60, 640 - 130 * k, sideBar, false);
		}
		GameObject arrow = Obj("Arrow", 640, 500, null, false), panel = Obj("SideBarPanel", 0, 0);
		panel.AddComponent<Animator>();
		SideBarOut sideBarOut = panel.AddComponent<SideBarOut>();
		sideBarOut.arrow = arrow;
		sideBarOut.SideBar = sideBar;
		// The flavour choice is a panel in front of the table; its flavours sit on their own layer.
		GameObject choice = Tappable("FlavorChoice", 640, 400, null, false);
		// Widened to 800 by 300 so the panel spans x 240 to 1040 and covers all three flavours at
		// 590, 740 and 890.
		choice.GetComponent<BoxCollider2D>().size = new Vector2(800, 300);
		choice.transform.position.z = -1;
		choice.AddComponent<FlavorTouchEnabler>();
		OpenSelectFlavor box = Tappable("FlavorBox", 640, 600).AddComponent<OpenSelectFlavor>();
		box.itemNumber = 10;
		box.flavorItem = choice;
		box.Arrow = arrow;
		// The pour group starts inactive. With it go the single plate, both blender flavour
		// objects and the six pour items.
		GameObject pour = Obj("TableItemsAnim", 0, 0, null, false);
		GameObject plate = Obj("FlavorPlate", 900, 250, table), single = Obj("FlavorSinglePlate", 900, 250, pour);
		GameObject blenderFlav1 = Obj("BlenderFlav1", 1150, 320, pour), blenderFlav2 = Obj("BlenderFlav2", 1150, 280, pour);
		// Flavour i reads element i - 1, so flavours 1 and 2 get 1 and flavour 3 gets 3.
		int[] unlockNumbers = { 1, 1, 3 };
		for (int i = 1; i <= 3; i++) {
			GameObject flavorObject = Tappable("Flavor " + i, 440 + 150 * i, 400, choice);
			flavorObject.layer = 8;
			SelectFlavor flavor = flavorObject.AddComponent<SelectFlavor>();
			flavor.flavorNo = i;
			// The mask must name the same layer the flavour objects are put on.
			flavor.layerToDetect = 1 << 8;
			flavor.unlockNumber = unlockNumbers[i - 1];
			flavor.lockItemSprite = Obj("Lock " + i, 440 + 150 * i, 400, flavorObject);
			flavor.tableItems = table;
			flavor.tableItemsAnim = pour;
			flavor.flavorItemPlate = plate;
			flavor.flavorSingleItemPlate = single;
			flavor.blenderFlav1 = blenderFlav1;
			flavor.blenderFlav2 = blenderFlav2;
			// These sprite names match, in order, the ones SelectedFlavor gets in the decorating
			// scene.
			flavor.flavorSprite = new Sprite("Flavor" + i);
			flavor.flavorSingleSprite = new Sprite("FlavorSingle" + i);
		}
		GameObject blenderItems = Obj("BlenderItems", 1150, 300);
		for (int j = 1; j <= 6; j++) {
			GameObject itemObject = Tappable("Pour " + j, 400 + 100 * j, 150, pour);
			itemObject.AddComponent<Animator>();
			itemObject.AddComponent<AudioSource>();
			TableItemTap item = itemObject.AddComponent<TableItemTap>();
			// Each pour item owns one hidden copy inside the shared blender group, which the
			// blender hides as a whole.
			item.blenderItem = Obj("InBlender " + j, 1150, 300, blenderItems, false);
			item.objectSound = new AudioClip();
		}
		FlavorBlender blender = Tappable("Blender", 1150, 300).AddComponent<FlavorBlender>();
		blender.redButton = Obj("RedButton", 1150, 200, null, false);
		blender.redButton.AddComponent<Animator>();
		blender.blenderTop = Obj("BlenderTop", 1150, 400, null, false);
		blender.blenderItems = blenderItems;
		// One entry per flavour. StartBlending reads element flavorNumber - 1.
		blender.blenderFlavors = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			blender.blenderFlavors[i] = Obj("Blend " + (i + 1), 1150, 300, null, false);
			blender.blenderFlavors[i].AddComponent<Animator>();
		}
		blender.btnNext = Tappable("Next", 1180, 80, null, false);
		// Next leads to level 3, the decorating scene.
		blender.btnNext.AddComponent<btnNext>().lvlNumber = 3;
		blender.SoundClip = new AudioClip();
	}

	// The category list stands on the right; each category's strip runs along the top.
	static void Decorating(GameObject scene)
	{
		Obj("GamePlayM", 0, 0).AddComponent<GamePlaySound>().SoundClip = new AudioClip();
		UnlockedArray unlocks = scene.AddComponent<UnlockedArray>();
		int[] rounds = { 1, 1, 2, 2, 3, 3, 4, 5, 6, 8 };
		// Every category shares this one array, so changing an element changes it for all of them.
		// Its ten entries match the ten rows of each strip.
		unlocks.glass = unlocks.fruit = unlocks.candie = unlocks.chocolate = unlocks.cookie = unlocks.topping = rounds;
		unlocks.icing = unlocks.decoration = unlocks.decorated = unlocks.straw = unlocks.theme = rounds;
		GameObject smoothie = Obj("Smoothie", 400, 300);
		smoothie.AddComponent<SelectedFlavor>().flavorSprite = new[] { new Sprite("Flavor1"), new Sprite("Flavor2"), new Sprite("Flavor3") };
		// Only the glass starts active.
		GameObject glass = Decoration("Glass", 400, 300, true), fruit = Decoration("Fruit", 370, 370, false), straw = Decoration("Straw", 430, 380, false);
		GameObject items = Obj("ScrollerItems", 0, 0);
		ItemButtonScroller list = items.AddComponent<ItemButtonScroller>();
		list.optionsSkin = Skin("category", 3);
		list.numRows = 3;
		list.rowSize = new Vector2(200, 150);
		list.windowMargin = new Vector2(500, 150);
		list.listMargin = new Vector2(10, 10);
		list.buttonMargin = new Vector2(0, 50);
		// Rows select by position: row 0 is glass, row 1 fruit, row 2 straw. The straw strip's
		// category is 9, not 2.
		list.subItemsArray = new[] { Strip(items, 0, "Glass/", glass), Strip(items, 1, "Fruit/", fruit), Strip(items, 9, "Straw/", straw) };
		// The drink and menu buttons stay hidden until Done turns them on.
		GameObject buttons = Obj("Buttons", 0, 0, null, false);
		Tappable("DrinkBtn", 640, 60, buttons).AddComponent<StartDrinking>();
		Tappable("MenuBtn", 100, 60, buttons).AddComponent<btnMainMenu>().lvlNumber = 1;
		Done done = Tappable("Done", 800, 250).AddComponent<Done>();
		done.scrollerItems = items;
		done.buttons = buttons;
		done.admob = Obj("Admob", 0, 0, null, false);
		Drinking drinking = Tappable("Drink", 400, 300).AddComponent<Drinking>();
		// Drinking's sprite array has nine fixed slots, so this must not grow past nine. Slots 4
		// to 8 are plain layers.
		drinking.drinkingObjects = new GameObject[9];
		drinking.drinkingObjects[0] = smoothie;
		drinking.drinkingObjects[1] = glass;
		drinking.drinkingObjects[2] = fruit;
		drinking.drinkingObjects[3] = straw;
		for (int i = 4; i < 9; i++)
			drinking.drinkingObjects[i] = Obj("Layer " + i, 400, 300);
		drinking.SoundClip = new AudioClip();
	}

	static GameObject Decoration(string name, float x, float y, bool active)
	{
		GameObject go = Obj(name, x, y, null, active);
		go.AddComponent<SubItemSpriteChange>();
		return go;
	}

	static GameObject Strip(GameObject parent, int category, string path, GameObject decoration)
	{
		GameObject go = Obj("Strip " + category, 0, 0, parent, false);
		SubItemScroller strip = go.AddComponent<SubItemScroller>();
		strip.itemCategoryNumber = category;
		strip.numRows = 10;
		strip.pathString = path;
		strip.subItemGameObject = decoration;
		// "Glass/" gives the prefix "glass", so the skin holds glass1 to glass10 and then lock.
		strip.optionsSkin = Skin(path.TrimEnd('/').ToLower(), 10);
		strip.rowSize = new Vector2(140, 100);
		strip.windowMargin = new Vector2(5, 292.5f);
		strip.listMargin = new Vector2(10, 10);
		strip.buttonMargin = new Vector2(20, 10);
		return go;
	}

	static void MenuButton(string name, float x, float y, int btnType, int lvlNumber)
	{
		Touchbtn button = Tappable(name, x, y).AddComponent<Touchbtn>();
		button.btnType = btnType;
		button.lvlNumber = lvlNumber;
		// The alternate sprite takes the button's name plus "Off", e.g. "SoundOff".
		button.changeSprite = new Sprite(name + "Off");
	}

	// A skin of count styles named prefix1, prefix2, ..., then the lock.
	static GUISkin Skin(string prefix, int count)
	{
		GUISkin skin = new GUISkin();
		// One slot past count holds the lock. Example: count 3 puts category1 to category3 at 0 to
		// 2 and lock at 3.
		skin.customStyles = new GUIStyle[count + 1];
		for (int i = 0; i < count; i++)
			skin.customStyles[i] = Style(prefix + (i + 1), 0, 0);
		skin.customStyles[count] = Style("lock", 40, 60);
		return skin;
	}

	static GUIStyle Style(string name, int width, int height)
	{
		GUIStyle style = new GUIStyle { name = name };
		style.normal.background = new Texture2D(width, height);
		return style;
	}

	static GameObject Faded(GameObject go)
	{
		// The white tint keeps the sprite's colours; only alpha drops to half.
		go.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		return go;
	}

	// A sprite with a collider the size of the sprite, so it can be touched.
	static GameObject Tappable(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, x, y, parent, active);
		go.AddComponent<BoxCollider2D>().size = new Vector2(Size, Size);
		return go;
	}

	/// <summary>
	/// The parent is set before SetActive, so hidden objects still get their parent, renderer and
	/// sprite. A null parent leaves the object at the root.
	/// </summary>
	static GameObject Obj(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		if (parent)
			go.transform.parent = parent.transform;
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		sprite.sprite = new Sprite(name);
		sprite.size = new Vector3(Size, Size, 0);
		go.SetActive(active);
		return go;
	}
}
