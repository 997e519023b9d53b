/*
 * Builds each scene in code. Register maps scene names to builder methods, and each builder makes
 * GameObjects, adds the game's script components and fills their fields with placeholder textures,
 * named empty clips and fixed numbers. Small helpers make an object with one component, a
 * GUITexture with a blank texture, a box collider on a layer, or the main camera, and the builders
 * chain them. Prefabs that scripts later load by path are made and handed to Engine.Resource
 * before anything loads them, and AudioSources are added before the scripts that reach them
 * through .audio.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

// The scenes the game loads, built in code with the objects named as the scripts look them up.
// Missing art is a blank placeholder texture; clips are empty records.
public static class Scenes
{
	/// <summary>
	/// Layer numbers. A mask for a layer is 1 &lt;&lt; layer, so the walkable mask is 1 &lt;&lt; 8
	/// = 256.
	/// </summary>
	public const int k_Walkable = 8, k_Enemies = 9;
	/// <summary>
	/// Set by Main's --graph option before the first load. Only the Pathfinding scene reads it; the
	/// levels always use Grid.
	/// </summary>
	public static _GraphType GraphType = _GraphType.Grid;

	public static void Register()
	{
		Engine.Register("LoadingScene", LoadingScene);
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("Menu02", Menu02);
		Engine.Register("Menu3D", Menu3D);
		Engine.Register("Pathfinding", Pathfinding);
		// Levels run from 1 to one below m_NumLevels.
		for (int level = 1; level < SCR_GameInfo.m_NumLevels; level++)
		{
			// A fresh copy is made on each pass because a for loop's variable is shared by all
			// passes, and every lambda would otherwise see its final value.
			int number = level;
			// Level 3 is 'Level003_new', 1 to 9 become 'Level001' to 'Level009', and 10 and up get
			// a single zero, e.g. 'Level010'.
			string name = level == 3 ? "Level003_new" : level < 10 ? "Level00" + level : "Level0" + level;
			Engine.Register(name, () => Level(number));
		}
	}

	// ---- helpers ----
	static T Add<T>(string name, Vector3 position, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, and a null parent leaves the object at the top of
		// the scene.
		go.transform.parent = parent;
		go.transform.position = position;
		// Returns the component, not the object; callers reach the object through .gameObject or
		// .transform.
		return go.AddComponent<T>();
	}

	static GUITexture Gui(string name, Rect inset, Transform parent = null)
	{
		GUITexture gui = Add<GUITexture>(name, Vector3.zero, parent);
		// Each GUITexture starts with a placeholder from Engine.Blank, requested under the
		// object's name. Callers may replace it, as the radar does.
		gui.texture = Engine.Blank(name);
		gui.pixelInset = inset;
		return gui;
	}

	static T GuiScript<T>(string name, Rect inset, Transform parent = null) where T : Component
	{
		// The script is added to the same object as the GUITexture, and the script component is
		// what gets returned.
		return Gui(name, inset, parent).gameObject.AddComponent<T>();
	}

	// placeholders named after the field they fill and their index, e.g. m_Overlay_2
	static Texture[] Blanks(string field, int count)
	{
		Texture[] textures = new Texture[count];
		// A count of 0 gives an empty array.
		for (int i = 0; i < count; i++) textures[i] = Engine.Blank(field + "_" + i);
		return textures;
	}

	static AudioClip Clip(string name) { AudioClip clip = new AudioClip(); clip.name = name; return clip; }

	static GameObject Box(string name, Vector3 position, Vector3 size, int layer, bool trigger = false, Transform parent = null)
	{
		// The collider's object is made at the given position under the given parent. The size is
		// the full edge lengths, e.g. 60 by 1 by 40 for a level floor.
		BoxCollider box = Add<BoxCollider>(name, position, parent);
		box.size = size;
		// Trigger boxes serve for pickups, the door, vending machines and the puzzle; solid ones
		// serve for walls, floors, enemies and the player.
		box.isTrigger = trigger;
		box.gameObject.layer = layer;
		return box.gameObject;
	}

	static Camera MainCamera(Vector3 position, Quaternion rotation, Transform parent = null)
	{
		Camera camera = Add<Camera>("Main Camera", position, parent);
		camera.transform.rotation = rotation;
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		return camera;
	}

	/// <summary>
	/// Read from Screen when the scene is built, so it matches a --size given before the load.
	/// </summary>
	static Rect Full() { return new Rect(0, 0, Screen.width, Screen.height); }

	// ---- the loading screen ----
	static void LoadingScene()
	{
		// The prefab is handed over under its Resources path before the loading-screen script
		// exists.
		Engine.Resource("Prefabs/Managers/MAN_AdManager", Engine.Prefab("MAN_AdManager"));
		SCR_LoadingScreen screen = GuiScript<SCR_LoadingScreen>("LoadingScreen", Full());
		screen.m_Sheet = Engine.Blank("m_Sheet");
		screen.m_MobileLoadingTextures = Blanks("m_MobileLoadingTextures", 9);
		screen.m_PCLoadingTextures = Blanks("m_PCLoadingTextures", 9);
		screen.m_LoadingTextures = Blanks("m_LoadingTextures", 1);
		screen.m_Splashes = Blanks("m_Splashes", 9);
	}

	// ---- the page menu ----
	static T Button<T>(string name) where T : SCR_Menu04_Button
	{
		// Page buttons get an empty inset, though their GUITexture is still made with a
		// placeholder.
		return GuiScript<T>(name, new Rect());
	}

	static SCR_Menu04_Button_SwitchPage SwitchTo(string name, eMenuPages page)
	{
		SCR_Menu04_Button_SwitchPage button = Button<SCR_Menu04_Button_SwitchPage>(name);
		button.m_PageToSwitchTo = page;
		return button;
	}

	static SCR_Menu04_Button_LevelSelect LevelSelect(string name, int level)
	{
		SCR_Menu04_Button_LevelSelect button = Button<SCR_Menu04_Button_LevelSelect>(name);
		button.m_LevelNumber = level;
		return button;
	}

	static T Page<T>(string name, int backgrounds, params SCR_Menu04_Button[] buttons) where T : SCR_Menu04_Page
	{
		// The page covers the full screen, and every button passed becomes one of its m_Buttons.
		T page = GuiScript<T>(name, Full());
		((SCR_Menu04_Page)page).m_Backgrounds = Blanks("m_Backgrounds", backgrounds);
		page.m_Buttons = buttons;
		// Buttons that already have a parent, like the level buttons under their zones, keep it;
		// the rest go under the page.
		foreach (SCR_Menu04_Button button in buttons)
			if (button.transform.parent == null) button.transform.parent = page.transform;
		return page;
	}

	static void MainMenu()
	{
		GuiScript<SCR_MenuBackground>("MenuBackground", Full());
		Add<SCR_MenuCircle>("MenuCircle", new Vector3(0, 0, 5));

		SCR_Menu04_Button_Trailer trailer = Button<SCR_Menu04_Button_Trailer>("Button_Trailer");
		// The trailer button gets a video-player object of its own, made at the origin.
		trailer.m_VideoPlayer = Add<IOSVideoPlayerBinding>("VideoPlayer", Vector3.zero);
		SCR_Menu04_Page main = Page<SCR_Menu04_Page_Main>("Page_Main", 9, SwitchTo("Button_Play", eMenuPages.eMP_LevelSelect),
			SwitchTo("Button_Options", eMenuPages.eMP_Options), trailer, SwitchTo("Button_Cast", eMenuPages.eMP_Cast));

		// level select: three zones of level buttons, changed with the arrow keys
		SCR_Menu04_Button[] levelButtons = new SCR_Menu04_Button[14];
		// Slots 0 to 2 hold the page's navigation buttons, and slots 3 to 13 hold the level
		// buttons.
		levelButtons[0] = SwitchTo("Button_Exit", eMenuPages.eMP_Main);
		levelButtons[1] = SwitchTo("Button_Inventory", eMenuPages.eMP_Inventory);
		levelButtons[2] = SwitchTo("Button_Stats", eMenuPages.eMP_Stats);
		GameObject[] zones = new GameObject[3];
		for (int i = 0; i < zones.Length; i++) zones[i] = new GameObject("Zone_" + (i + 1));
		for (int i = 3; i < levelButtons.Length; i++)
		{
			// Slot i shows level i - 2, so slot 3 is Button_Level01 with level 1 and slot 13 is
			// Button_Level11 with level 11.
			levelButtons[i] = LevelSelect("Button_Level" + (i - 2).ToString("00"), i - 2);
			// Slots 3 to 7 (levels 1 to 5) go to Zone_1, slots 8 to 10 (levels 6 to 8) go to
			// Zone_2, and slots 11 to 13 (levels 9 to 11) go to Zone_3.
			levelButtons[i].transform.parent = zones[i < 8 ? 0 : i < 11 ? 1 : 2].transform;
		}
		SCR_Menu04_Page_LevelSelect levelSelect = Page<SCR_Menu04_Page_LevelSelect>("Page_LevelSelect", 9, levelButtons);
		// Page made nine backgrounds; they are replaced here with one per zone, three in all.
		levelSelect.m_Backgrounds = Blanks("m_Backgrounds", zones.Length);
		levelSelect.m_Zones = zones;
		// Zones are parented under the page only after it exists, while the level buttons stay
		// under their zones.
		foreach (GameObject zone in zones) zone.transform.parent = levelSelect.transform;

		SCR_Menu04_Button_Difficulty difficulty = Button<SCR_Menu04_Button_Difficulty>("Button_Difficulty");
		difficulty.m_Overlay = Blanks("m_Overlay", 3);
		SCR_Menu04_Page options = Page<SCR_Menu04_Page_Options>("Page_Options", 9, SwitchTo("Button_Exit", eMenuPages.eMP_Main), difficulty);

		SCR_Menu04_Button_SwitchCard next = Button<SCR_Menu04_Button_SwitchCard>("Button_NextCard");
		// Only the next-card button has m_Next set; the previous-card button keeps whatever value
		// the class gives the field.
		next.m_Next = true;
		SCR_Menu04_Page_Cast cast = Page<SCR_Menu04_Page_Cast>("Page_Cast", 9, next, Button<SCR_Menu04_Button_SwitchCard>("Button_PreviousCard"),
			SwitchTo("Button_Exit", eMenuPages.eMP_Main));
		// The overlay is a full-screen child of the cast page, with four textures for each of the
		// seven screen sizes named in its fields.
		cast.m_Overlay = GuiScript<SCR_Menu04_CardOverlay>("CardOverlay", Full(), cast.transform);
		cast.m_Overlay.m_Textures320 = Blanks("m_Textures320", 4); cast.m_Overlay.m_Textures480 = Blanks("m_Textures480", 4);
		cast.m_Overlay.m_Textures640 = Blanks("m_Textures640", 4); cast.m_Overlay.m_Textures720 = Blanks("m_Textures720", 4);
		cast.m_Overlay.m_Textures768 = Blanks("m_Textures768", 4); cast.m_Overlay.m_Textures1136x640 = Blanks("m_Textures1136x640", 4);
		cast.m_Overlay.m_Textures1536 = Blanks("m_Textures1536", 4);

		SCR_Menu04_Page inventory = Page<SCR_Menu04_Page_Inventory>("Page_Inventory", 9, SwitchTo("Button_Exit", eMenuPages.eMP_Main));
		SCR_Menu04_Page_Stats stats = Page<SCR_Menu04_Page_Stats>("Page_Stats", 9, SwitchTo("Button_Exit", eMenuPages.eMP_Main));
		// Four GUIText children of the stats page, Stat_0 to Stat_3.
		stats.m_StatDisplays = new GUIText[4];
		for (int i = 0; i < 4; i++) stats.m_StatDisplays[i] = Add<GUIText>("Stat_" + i, Vector3.zero, stats.transform);
		SCR_Menu04_Page store = Page<SCR_Menu04_Page_Store>("Page_Store", 9, SwitchTo("Button_Exit", eMenuPages.eMP_Main));
		SCR_Menu04_Page social = Page<SCR_Menu04_Page_Social>("Page_Social", 9, SwitchTo("Button_Exit", eMenuPages.eMP_Main));
		SCR_Menu04_Page rewards = Page<SCR_Menu04_Page_Rewards>("Page_Rewards", 9, SwitchTo("Button_Exit", eMenuPages.eMP_Main),
			Button<SCR_Menu04_Button>("Button_NotAvailable"));

		// Made last, so every page it lists already exists.
		Add<SCR_Menu04_Controller>("MenuController", Vector3.zero).m_Pages =
			new SCR_Menu04_Page[] { main, levelSelect, options, cast, inventory, stats, store, social, rewards };
	}

	// ---- the map menu ----
	static T MapButton<T>(string name, Vector3 position, Transform parent = null) where T : SCR_MenuButton02
	{
		T button = Add<T>(name, position, parent);
		// Each map button gets a child named Collider, a solid 3 by 0.5 by 3 box on layer 0, made
		// at the button's own position.
		Box("Collider", position, new Vector3(3, 0.5f, 3), 0, false, button.transform);
		return button;
	}

	static void Menu02()
	{
		// The inventory prefab gets its script and is handed over under its Resources path before
		// the camera's controller is added.
		GameObject inventory = Engine.Prefab("PlayerInventory");
		inventory.AddComponent<SCR_PlayerInventory>();
		Engine.Resource("Prefabs/Menu/PlayerInventory", inventory);

		// The camera sits at height 20 and looks straight down, with +z as the screen's up, and it
		// carries the menu controller.
		SCR_MenuController controller = MainCamera(new Vector3(0, 20, 0), Quaternion.LookRotation(-Vector3.up, Vector3.forward)).gameObject.AddComponent<SCR_MenuController>();
		controller.m_MoveSpeed = 100;

		SCR_LevelDescriptions descriptions = Add<SCR_LevelDescriptions>("LevelDescriptions", Vector3.zero);
		// 24 picture placeholders, m_LevelPictures_0 to m_LevelPictures_23.
		descriptions.m_LevelPictures = Blanks("m_LevelPictures", 24);

		SCR_Menu02_LevelSubmenu submenu = Add<SCR_Menu02_LevelSubmenu>("LevelSubmenu", new Vector3(6, 1, 0));
		submenu.m_Descriptions = descriptions;
		submenu.m_NameMesh = Add<TextMesh>("Name", new Vector3(6, 1, 5), submenu.transform);
		submenu.m_DescriptionMesh = Add<TextMesh>("Description", new Vector3(6, 1, 1), submenu.transform);
		// A Renderer's object stands in for the picture, and the submenu keeps that object rather
		// than the component.
		submenu.m_LevelPicture = Add<Renderer>("Picture", new Vector3(10, 1, 0), submenu.transform).gameObject;
		// Play and Exit are children of the submenu, and only Play is given the submenu back.
		MapButton<SCR_Menu02_PlayLevel>("Button_Play", new Vector3(6, 1, -3), submenu.transform).m_Menu = submenu;
		MapButton<SCR_Menu02_SubMenu_Exit>("Button_Exit", new Vector3(6, 1, 3), submenu.transform);

		SCR_Menu02_GenericButton newGame = MapButton<SCR_Menu02_GenericButton>("Button_NewGame", new Vector3(-6, 0, 0));
		// New Game and the level 5 button both point at the same submenu object.
		newGame.m_SubMenu = submenu.gameObject;
		SCR_Menu02_LevelButton level = MapButton<SCR_Menu02_LevelButton>("Button_Level05", new Vector3(-6, 0, -5));
		level.m_SubMenu = submenu.gameObject;
		level.m_LevelNumber = 5;
		// The controller's list holds four buttons in this order: Archive at z 5, New Game at 0,
		// Level05 at -5 and Archive_B at -95.
		controller.m_Buttons = new SCR_MenuButton02[] { MapButton<SCR_Menu02_ArchiveButton>("Button_Archive", new Vector3(-6, 0, 5)),
			newGame, level, MapButton<SCR_Menu02_ArchiveButton>("Button_Archive_B", new Vector3(-6, 0, -95)) };
	}

	// ---- the 3D menu ----
	static void Menu3D()
	{
		// With the identity rotation the camera looks along +z, toward the two buttons 10 units
		// ahead.
		MainCamera(Vector3.zero, Quaternion.identity);
		SCR_MainMenuNavigator navigator = Add<SCR_MainMenuNavigator>("MenuNavigator", Vector3.zero);

		SCR_NewGameConfirm confirm = GuiScript<SCR_NewGameConfirm>("NewGameConfirm", Full());
		confirm.m_MenuNavigator = navigator;
		// Confirm and Cancel are 100 by 50 tap buttons parented to the dialog.
		confirm.m_ConfirmButton = GuiScript<SCR_TapButton>("Button_Confirm", new Rect(0, 0, 100, 50), confirm.transform);
		confirm.m_CancelButton = GuiScript<SCR_TapButton>("Button_Cancel", new Rect(0, 0, 100, 50), confirm.transform);

		// Each button is a solid 2 by 1 by 0.5 box on layer 0 carrying its script; New Game is
		// given the dialog object.
		Box("Button_NewGame", new Vector3(0, 0, 10), new Vector3(2, 1, 0.5f), 0).AddComponent<SCR_NewGameButton>().m_SubMenu = confirm.gameObject;
		Box("Button_Resume", new Vector3(0, 3, 10), new Vector3(2, 1, 0.5f), 0).AddComponent<ResumeButton>();
	}

	// ---- the path-finding kit and its five agents ----
	static void Pathfinding()
	{
		// The floor's top is at y 0, and it spans x and z from 0 to 50. Every box in this scene is
		// on the walkable layer.
		Box("Floor", new Vector3(25, -0.5f, 25), new Vector3(50, 1, 50), k_Walkable);
		// The obstacle spans x 19 to 21 and z 10 to 30, and stands 2 units high.
		Box("Obstacle", new Vector3(20, 1, 20), new Vector3(2, 2, 20), k_Walkable);
		// The step is 0.5 high, over x 7 to 13 and z 42 to 48.
		Box("Step", new Vector3(10, 0.25f, 45), new Vector3(6, 0.5f, 6), k_Walkable);
		// a walled-off room
		Box("Wall_N", new Vector3(43, 1, 48), new Vector3(10, 2, 1), k_Walkable);
		// The four walls close off x and z 38 to 48 on every side, and waypoint WP8 at 43,43 lies
		// inside.
		Box("Wall_S", new Vector3(43, 1, 38), new Vector3(10, 2, 1), k_Walkable);
		Box("Wall_W", new Vector3(38, 1, 43), new Vector3(1, 2, 10), k_Walkable);
		Box("Wall_E", new Vector3(48, 1, 43), new Vector3(1, 2, 10), k_Walkable);

		Transform waypoints = new GameObject("Waypoints").transform;
		// Nine points at height 1 become WP0 to WP8, children of Waypoints, which the generator is
		// given.
		Vector3[] points = { new Vector3(5, 1, 5), new Vector3(15, 1, 5), new Vector3(25, 1, 5), new Vector3(5, 1, 20), new Vector3(15, 1, 32),
			new Vector3(25, 1, 32), new Vector3(30, 1, 20), new Vector3(30, 1, 5), new Vector3(43, 1, 43) };
		for (int i = 0; i < points.Length; i++)
		{
			Transform point = new GameObject("WP" + i).transform;
			point.parent = waypoints;
			point.position = points[i];
		}

		NodeGeneratorC generator = Add<NodeGeneratorC>("NodeGenerator", Vector3.zero);
		generator.graphType = GraphType;
		// The mask holds only layer 8.
		generator.walkableLayer = 1 << k_Walkable;
		generator.agentRadius = 0.5f;
		generator.waypoint = waypoints;
		generator.showGizmo = false;

		// Centred over the floor at height 60, looking straight down with +z as screen up.
		MainCamera(new Vector3(25, 60, 25), Quaternion.LookRotation(-Vector3.up, Vector3.forward));

		Add<ChaseMouse>("ChaseMouse", new Vector3(5, 1, 5));
		// the unit a right click sends is the one the chasers follow, and it outruns them
		RTSUnit unit = Add<RTSUnit>("RTSUnit", new Vector3(45, 1, 20));
		unit.moveSpeed = 12;
		// ChaseTransform and PatrolChase both get the unit's transform as their target.
		Add<ChaseTransform>("ChaseTransform", new Vector3(5, 1, 30)).target = unit.transform;

		Transform[] route = { new GameObject("Patrol_WP1").transform, new GameObject("Patrol_WP2").transform, new GameObject("Patrol_WP3").transform };
		// The route is a right angle, (10,10) to (30,10) to (30,30), and both patrollers start at
		// its first point.
		route[0].position = new Vector3(10, 1, 10); route[1].position = new Vector3(30, 1, 10); route[2].position = new Vector3(30, 1, 30);
		Patrol patrol = Add<Patrol>("Patrol", route[0].position);
		patrol.waypoints = route;
		patrol.showGizmo = false;
		PatrolChase chaser = Add<PatrolChase>("PatrolChase", route[0].position);
		chaser.waypoints = route;
		chaser.target = unit.transform;
		chaser.showGizmo = false;
	}

	// ---- a level ----
	static GameObject Weapon(string name)
	{
		// A weapon prefab named WPN_ plus the short name, with 40 rounds in the bag and a
		// silhouette placeholder.
		GameObject weapon = Engine.Prefab("WPN_" + name);
		SCR_Weapon_Base script = weapon.AddComponent<SCR_Weapon_Base>();
		script.m_WeaponName = name;
		script.m_Silhouette = Engine.Blank("m_Silhouette_" + name);
		script.m_AmmoInBag = 40;
		return weapon;
	}

	static SCR_TextIndicator Indicator()
	{
		// One indicator prefab with a GUIText, five texture placeholders and a Background
		// GUITexture child. The level shares it among all pickups and vending machines.
		SCR_TextIndicator indicator = Engine.Prefab("TextIndicator").AddComponent<SCR_TextIndicator>();
		indicator.gameObject.AddComponent<GUIText>();
		indicator.m_IndicatorTextures = Blanks("m_IndicatorTextures", 5);
		Gui("Background", new Rect(), indicator.transform);
		return indicator;
	}

	static T Pickup<T>(string name, Vector3 position, SCR_TextIndicator indicator, Transform room) where T : SCR_Pickup_Base
	{
		// A 1 by 2 by 1 trigger on layer 0 under the room object, with the shared indicator and a
		// clip named Pickup.
		T pickup = Box(name, position, new Vector3(1, 2, 1), 0, true, room).AddComponent<T>();
		pickup.m_Indicator = indicator;
		pickup.m_PickupSound = Clip("Pickup");
		return pickup;
	}

	static GameObject Enemy<T>(string name, Vector3 position, Transform room) where T : SCR_Enemy_Base
	{
		// Enemies are solid 1 by 2 by 1 boxes on layer 9, tagged Enemy, each with a Rigidbody.
		GameObject enemy = Box(name, position, new Vector3(1, 2, 1), k_Enemies, false, room);
		enemy.tag = "Enemy";
		enemy.AddComponent<Rigidbody>();
		// The typeof test is exact, so only plain SCR_Enemy_Base enemies get a ChaseTransform, at
		// speed 3 and with no target set here. Subclasses such as the flyer get none.
		if (typeof(T) == typeof(SCR_Enemy_Base)) enemy.AddComponent<ChaseTransform>().moveSpeed = 3;
		enemy.AddComponent<T>();
		return enemy;
	}

	static void Level(int number)
	{
		int w = Screen.width, h = Screen.height;
		// Every weapon prefab is registered here, before the beretta is instantiated and the
		// weapon pickups load theirs further down.
		foreach (eWeapons weapon in Enum.GetValues(typeof(eWeapons)))
			if (weapon != eWeapons.eW_None)
			{
				// The first three characters of the member name are dropped and the rest
				// lowercased, so a member eW_Xyz becomes 'xyz' with the path
				// Prefabs/Weapons/WPN_xyz.
				string name = weapon.ToString().Substring(3).ToLower();
				Engine.Resource("Prefabs/Weapons/WPN_" + name, Weapon(name));
			}

		// walls and floor: room A west of the door, room B east of it
		Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(60, 1, 40), k_Walkable);
		// The floor spans x -30 to 30 and z -20 to 20, and the outer walls stand on its four
		// edges.
		Box("Wall_N", new Vector3(0, 2, 20), new Vector3(60, 4, 1), k_Walkable);
		Box("Wall_S", new Vector3(0, 2, -20), new Vector3(60, 4, 1), k_Walkable);
		Box("Wall_W", new Vector3(-30, 2, 0), new Vector3(1, 4, 40), k_Walkable);
		Box("Wall_E", new Vector3(30, 2, 0), new Vector3(1, 4, 40), k_Walkable);
		// The middle walls stand at x 0, over z 2 to 20 and z -20 to -2, leaving a 4-unit gap from
		// z -2 to 2 where the door goes.
		Box("Wall_Middle_N", new Vector3(0, 2, 11), new Vector3(1, 4, 18), k_Walkable);
		Box("Wall_Middle_S", new Vector3(0, 2, -11), new Vector3(1, 4, 18), k_Walkable);
		NodeGeneratorC generator = Add<NodeGeneratorC>("MAN_NodeGenerator", Vector3.zero);
		generator.graphType = _GraphType.Grid;
		// Area(-30, -20, 60, 40) covers exactly the floor. The level ignores Scenes.GraphType and
		// always builds a Grid.
		generator.area = new Area(-30, -20, 60, 40);
		generator.walkableLayer = 1 << k_Walkable;
		generator.agentRadius = 0.5f;
		generator.showGizmo = false;

		GameObject spawn = new GameObject("PlayerSpawn");
		spawn.tag = "PlayerSpawn";
		// The spawn is in room A, 20 units west of the door, facing +x toward it.
		spawn.transform.position = new Vector3(-20, 1, 0);
		spawn.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));

		// the HUD and its on-screen controls
		SCR_HUD hud = Add<SCR_HUD>("GUI_Hud", Vector3.zero);
		// The HUD insets are measured from the screen size; at 1024 by 768 the fire button's inset
		// starts at x 854.
		GuiScript<SCR_Joystick>("Joystick_Left", new Rect(20, 20, 200, 200), hud.transform);
		GuiScript<SCR_TapButton>("Button_Fire", new Rect(w - 170, 20, 150, 150), hud.transform);
		GuiScript<SCR_TapButton>("Button_Reload", new Rect(w - 170, 190, 150, 80), hud.transform);
		GuiScript<SCR_TapButton>("Button_Pause", new Rect(w - 90, h - 90, 80, 80), hud.transform);
		GuiScript<SCR_TapButton>("Button_AmmoType", new Rect(w - 340, 20, 150, 150), hud.transform);
		// The HUD keeps this button's GUITexture, not its script.
		hud.m_Silhouette = GuiScript<SCR_TapButton>("HUD_WeaponSilhouette", new Rect(w - 260, h - 90, 150, 80), hud.transform).guiTexture;
		// Gui's placeholder is replaced by a 128 by 128 one, the size of the radar's inset.
		Gui("HUD_Radar", new Rect(20, h - 148, 128, 128), hud.transform).texture = Engine.Blank("HUD_Radar", 128, 128);
		hud.m_Blood = Gui("HUD_Blood", Full(), hud.transform);
		hud.m_WeaponName = Add<GUIText>("HUD_WeaponName", Vector3.zero, hud.transform);
		hud.m_ScoreIndicator = Add<GUIText>("HUD_ScoreIndicator", Vector3.zero, hud.transform);
		hud.m_ScoreAmount = Add<GUIText>("HUD_Score", Vector3.zero, hud.transform);

		// the player
		GameObject grenade = Engine.Prefab("Grenade");
		grenade.AddComponent<Rigidbody>();
		SCR_Grenade bomb = grenade.AddComponent<SCR_Grenade>();
		// Fuse 2, range 8, damage 100 and force 500 are set on the prefab that is handed to the
		// player control below.
		bomb.m_FuseLength = 2; bomb.m_ExplosionRange = 8; bomb.m_ExplosionDamage = 100; bomb.m_ExplosionForce = 500;
		bomb.m_Explosions = new AudioClip[] { Clip("Explosion") };

		// The player box is solid, on layer 0, tagged Player, with a Rigidbody.
		GameObject player = Box("Player", new Vector3(0, 1, -15), new Vector3(1, 2, 1), 0);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		SCR_PlayerStats stats = player.AddComponent<SCR_PlayerStats>();
		stats.m_MaxHealth = 100;
		stats.m_PainClip = Clip("Pain");
		SCR_PlayerControl control = player.AddComponent<SCR_PlayerControl>();
		control.m_MovementSpeed = 300; control.m_LookSpeed = new Vector2(1, 1); control.m_CamBobHeight = 0.1f; control.m_CamBobSpeed = 0.5f;
		control.m_Grenade = grenade; control.m_ThrowForce = 200;
		// AddComponent returns the radar so its range can be set; the search time is then set
		// through GetComponent on the same object.
		player.AddComponent<SCR_Radar>().m_RadarRange = 30;
		player.GetComponent<SCR_Radar>().m_RadarSearchTime = 0.5f;
		// The camera is a child of the player at y 1.8, which is 0.8 above the player's centre.
		Camera eye = MainCamera(new Vector3(0, 1.8f, -15), Quaternion.identity, player.transform);
		Transform holder = new GameObject("WeaponHolder").transform;
		holder.parent = eye.transform;
		// The holder sits 0.3 right, 0.3 down and 0.5 ahead of the camera, in the camera's local
		// space.
		holder.localPosition = new Vector3(0.3f, -0.3f, 0.5f);
		// Loaded from the path registered by the weapon loop, so this has to come after it. The
		// copy is parented to the holder.
		GameObject beretta = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Weapons/WPN_beretta"));
		beretta.transform.parent = holder;
		// The player's weapon list holds only this copy's script.
		stats.m_Weapons = new SCR_Weapon_Base[] { beretta.GetComponent<SCR_Weapon_Base>() };

		// managers
		SCR_GameManager game = Add<AudioSource>("MAN_GameManager", Vector3.zero).gameObject.AddComponent<SCR_GameManager>();
		game.audio.clip = Clip("Music");
		SCR_Menu04_Button_InvertToggle invert = Button<SCR_Menu04_Button_InvertToggle>("Button_Invert");
		invert.m_Overlay = Blanks("m_Overlay", 2);
		// The Quit button uses level -1, as does the splash's main-menu button.
		SCR_Menu04_Page pause = Page<SCR_Menu04_Page_Pause>("Page_Pause", 1, Button<SCR_Menu04_Button_Unpause>("Button_Unpause"),
			LevelSelect("Button_Quit", -1), invert);
		SCR_Menu04_Controller_Pause pauseMenu = Add<SCR_Menu04_Controller_Pause>("PauseMenu", Vector3.zero);
		pauseMenu.m_Pages = new SCR_Menu04_Page[] { pause };
		// Page does not parent the page itself, so it is put under the pause menu here.
		pause.transform.parent = pauseMenu.transform;
		game.m_PauseMenu = pauseMenu.gameObject;

		SCR_EndLevelSplash splash = GuiScript<SCR_EndLevelSplash>("EndLevelSplash", Full());
		splash.m_WinBackground = Blanks("m_WinBackground", 9);
		splash.m_LossBackground = Blanks("m_LossBackground", 9);
		splash.m_Score = Add<GUIText>("Splash_Score", Vector3.zero, splash.transform);
		splash.m_HighScore = Add<GUIText>("Splash_HighScore", Vector3.zero, splash.transform);
		splash.m_ScoreDisplay = Add<GUIText>("Splash_ScoreText", Vector3.zero, splash.transform);
		splash.m_HighScoreDisplay = Add<GUIText>("Splash_HighScoreText", Vector3.zero, splash.transform);
		// Replay carries this level's number, so each level's splash replays that level.
		splash.m_Buttons = new SCR_Menu04_Button[] { LevelSelect("Button_MainMenu", -1), LevelSelect("Button_Replay", number) };
		foreach (SCR_Menu04_Button button in splash.m_Buttons) button.transform.parent = splash.transform;
		// Built active, then the splash and all its children are switched off. The game manager
		// keeps the object.
		splash.gameObject.SetActiveRecursively(false);
		game.m_LevelEndSplash = splash.gameObject;

		Add<SCR_InputManager>("MAN_InputManager", Vector3.zero);
		Add<SCR_EnemyManager>("MAN_EnemyManager", Vector3.zero).m_MaxEnemies = 10;
		GameObject decal = Engine.Prefab("Decal");
		decal.AddComponent<Renderer>();
		// The decal prefab has a Renderer and a hit script with three texture placeholders, and
		// the manager allows at most five decals.
		decal.AddComponent<SCR_HitObject>().m_Textures = Blanks("m_Textures", 3);
		SCR_DecalManager decals = Add<SCR_DecalManager>("MAN_DecalManager", Vector3.zero);
		decals.m_MaxDecals = 5;
		decals.m_DecalObj = decal;

		// the rooms, the door between them and what lies in them
		Transform roomA = new GameObject("RoomA").transform, roomB = new GameObject("RoomB").transform;
		// The door is a 4 by 2 by 4 trigger filling the gap in the middle wall, turned to face +x.
		SCR_Door door = Box("Door", new Vector3(0, 1, 0), new Vector3(4, 2, 4), 0, true).AddComponent<SCR_Door>();
		door.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		// The solid part is a 0.5-thick child of the door, at the same place.
		Box("DoorPart", new Vector3(0, 1, 0), new Vector3(0.5f, 2, 4), 0, false, door.transform);
		// The door's AudioSource has to exist before the audio manager reads door.audio further
		// down.
		door.gameObject.AddComponent<AudioSource>();
		door.m_OpenPos = 3; door.m_DoorSpeed = 3; door.m_OpenCloseNoise = Clip("DoorSlide"); door.m_PreOpen = Clip("DoorBeep");
		// Rooms A and B are empty objects; pickups and enemies are put under them, and the door
		// gets both.
		door.m_RoomToShow_A = roomA.gameObject;
		door.m_RoomToShow_B = roomB.gameObject;

		SCR_AudioManager audio = Add<AudioSource>("MAN_AudioManager", Vector3.zero).gameObject.AddComponent<SCR_AudioManager>();
		audio.audio.clip = Clip("AmbientLoop");
		audio.m_AmbientSounds = new AudioClip[] { Clip("Ambient_1"), Clip("Ambient_2") };
		audio.m_AmbientDelay = 10;
		// The door's audio source is the only trigger source.
		audio.Triggers = new AudioSource[] { door.audio };

		SCR_TextIndicator indicator = Indicator();
		SCR_Pickup_Ammo ammo = Pickup<SCR_Pickup_Ammo>("Pickup_Ammo", new Vector3(-20, 1, 6), indicator, roomA);
		ammo.m_AmmoToGivePrimary = 30; ammo.m_AmmoToGiveAll = 10;
		Pickup<SCR_Pickup_Health>("Pickup_Health", new Vector3(-20, 1, -6), indicator, roomA).m_HealthBonus = 25;
		// Weapon pickups hold the loaded prefab itself, not a copy.
		Pickup<SCR_Pickup_Weapon>("Pickup_Weapon", new Vector3(-14, 1, 6), indicator, roomA).m_Weapon = (GameObject)Resources.Load("Prefabs/Weapons/WPN_ak47");
		Pickup<SCR_Pickup_Weapon>("Pickup_Beretta", new Vector3(-14, 1, 12), indicator, roomA).m_Weapon = (GameObject)Resources.Load("Prefabs/Weapons/WPN_beretta");
		// a row of six vending machines: the money lasts for five
		for (int i = 0; i < 6; i++)
		{
			// Machines stand 4 apart at x -26, -22, -18, -14, -10 and -6, at z -14. Each trigger
			// sits 2 units toward +z and is a child of its machine.
			Transform machine = Add<Renderer>("VendingMachine", new Vector3(-26 + 4 * i, 1, -14), roomA).transform;
			SCR_Pickup_VendingMachine vending = Box("VendingTrigger", new Vector3(-26 + 4 * i, 1, -12), new Vector3(2, 2, 2), 0, true, machine)
				.AddComponent<SCR_Pickup_VendingMachine>();
			vending.m_Indicator = indicator;
			vending.m_VendingSound = Clip("Vending");
		}

		Enemy<SCR_Enemy_Base>("Enemy_A", new Vector3(-5, 1, 15), roomA);
		// The flyer's body is reached through the Rigidbody that Enemy added.
		Rigidbody flyer = Enemy<SCR_Enemy_Flying_Shooter>("Enemy_Flyer", new Vector3(-5, 4, -15), roomA).rigidbody;
		flyer.useGravity = false; flyer.drag = 2;
		Enemy<SCR_Enemy_Base>("Enemy_B", new Vector3(15, 1, 10), roomB);

		// the exit and its numpad puzzle
		SCR_Puzzle_Numpad numpad = Add<AudioSource>("Puzzle_Numpad", Vector3.zero).gameObject.AddComponent<SCR_Puzzle_Numpad>();
		numpad.m_CustomSkin = new GUISkin();
		numpad.m_ButtonPress = Clip("NumpadPress"); numpad.m_FailSound = Clip("NumpadFail"); numpad.m_Ambient = Clip("NumpadAmbient");
		Gui("Puzzle_BG", Full(), numpad.transform);
		// The puzzle trigger is a 2 by 2 by 4 box in room B, 5 units short of the east wall, and
		// it is given the numpad object.
		Box("Trigger_Puzzle", new Vector3(25, 1, 0), new Vector3(2, 2, 4), 0, true).AddComponent<SCR_Trigger_Puzzle>().puzzle = numpad.gameObject;
	}
}
