// The host's part that Unity's scenes would hold: each scene's objects, built in code with the
// components and field values that the scripts' code and comments call for. The screen is 480x800
// pixels; the main camera is orthographic, size 5, at (0,0,-10), so a world unit is 80 pixels and
// the point (x, y) is at pixel (240 + 80x, 400 + 80y). Art is the blank placeholder in Resources.
using System.Linq;
using Soomla.Store.SoomlaSytatia;
using UnityEngine;

/// <summary>
/// Program.Start calls Register and then loads First, so every scene is built by one of these
/// methods; the names given to Register are the same strings passed below as nextScene and
/// transitionToScene.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Program loads this name right after Register, so Register must map it.
	/// </summary>
	public const string First = "SplashScene";

	public static void Register () {
		Engine.Register(First, Splash);
		Engine.Register("MenuScene", Menu);
		Engine.Register("LevelSelectionScene", LevelSelection);
		Engine.Register("RaceScene", Race);
		Engine.Register("EditorScene", Editor);
	}

	/// <summary>
	/// A SpriteRenderer starts white with alpha 1, so at TweenAlpha's default speed of 1 the slide
	/// fades to 0 in about one second. SendMessage then delivers the completion message to every
	/// component on the slide, the choreographer included.
	/// </summary>
	static void Splash () {
		Common();
		GameObject slide = Sprite(Make("Splash", 0f, 0f), "blank");
		slide.AddComponent<TweenAlpha>().targetAlpha = 0f;
		slide.AddComponent<TitleScreenChoreographer>().nextScene = "MenuScene";
		Make("SoomlaController", 0f, 0f).AddComponent<SoomlaController>();
		GameObject music = Make("Music", 0f, 0f);
		music.AddComponent<AudioSource>();
		music.AddComponent<DontDestroyScript>();
	}

	/// <summary>
	/// With 80 pixels a unit around pixel (240,400), the Play, Editor and Rate buttons sit at pixel
	/// heights 560, 464 and 368.
	/// </summary>
	static void Menu () {
		Common();
		Lesson(Button("Play", 0f, 2f), "LevelSelectionScene", 1);
		Lesson(Button("Editor", 0f, 0.8f), "EditorScene", 1);
		Button("Rate", 0f, -0.4f).AddComponent<Url>();

		// The tray sits at y -4, pixel 80. Its 6-unit-wide collider spans x -3 to 3, which covers
		// all three icons.
		TrayBehavior tray = Make("IconTray", 0f, -4f).AddComponent<TrayBehavior>();
		tray.trayCollider = Make("TrayCollider", 0f, -4f, tray.transform);
		tray.trayCollider.AddComponent<BoxCollider>().size = new Vector3(6f, 1.6f, 0.2f);
		tray.trayCollider.AddComponent<LayeredButtonHandler>();
		for (int level = 1; level <= 3; level++) {
			// x = 1.8 * level - 3.6 puts the icons at -1.8, 0 and 1.8, which are pixels 96, 240
			// and 384.
			GameObject icon = Button("Lesson" + level, level * 1.8f - 3.6f, -4f, tray.transform);
			// At z -0.1, the icon's box spans z -0.2 to 0. The tray's box spans -0.1 to 0.1, so
			// the icon lies in front of the tray as seen from the camera at z -10.
			icon.transform.position += new Vector3(0f, 0f, -0.1f);
			icon.AddComponent<LayeredButtonHandler>();
			SelectLessonForTray lesson = icon.AddComponent<SelectLessonForTray>();
			lesson.level = level;
			lesson.locked = true;
		}
	}

	/// <summary>
	/// The order gives each set its levelType (index + 1, so 1 to 5) and its colorNumber (the
	/// index, 0 to 4). Custom levels use colorNumber 5.
	/// </summary>
	static readonly string[] sets = { "Orange", "Blue", "Yellow", "Green", "Purple" };

	/// <summary>
	/// Common returns the camera, so TouchMove goes on the main camera.
	/// </summary>
	static void LevelSelection () {
		Common().AddComponent<TouchMove>();
		Make("BackButton", 0f, 0f).AddComponent<AndroidBackButton>();
		GameObject[] levelTexts = new GameObject[5];
		for (int set = 0; set < 5; set++) {
			// The rows fall at y 3.5, 2.1, 0.7, -0.7 and -2.1. The custom row follows at -3.5.
			float y = 3.5f - 1.4f * set;
			levelTexts[set] = LevelRow(sets[set], y, set + 1);
			Text(sets[set] + "Max", 0.6f, y, string.Empty).AddComponent<TextLoadMaxLevel>().type = set + 1;
			SelectLevel select = Button(sets[set] + "Play", 2f, y).AddComponent<SelectLevel>();
			select.levelText = levelTexts[set];
			select.colorNumber = set;
			// Each set starts three levels after the last: 0, 3, 6, 9 and 12.
			select.firstLevel = 3 * set;
			select.levelType = set + 1;
		}

		// The delete prompt starts before the custom button, whose Start leaves custom mode.
		GameObject customText = LevelRow("Custom", -3.5f, 0);
		// The Yes and No answers and the prompt start hidden. The answer buttons also start
		// unclickable, so only DeleteSaved can bring them up.
		DeleteSavedLevels delete = Button("DeleteSaved", 0.6f, -3.5f).AddComponent<DeleteSavedLevels>();
		delete.yesObj = Button("DeleteYes", -1.2f, -4.6f);
		delete.noObj = Button("DeleteNo", 1.2f, -4.6f);
		delete.textObj = Text("DeletePrompt", 0f, -4.1f, "Delete all saved levels?");
		delete.textObj.GetComponent<MeshRenderer>().enabled = false;
		foreach (GameObject answer in new GameObject[] { delete.yesObj, delete.noObj }) {
			answer.GetComponent<SpriteRenderer>().enabled = false;
			answer.GetComponent<BoxCollider>().enabled = false;
			YesDelete yes = answer.AddComponent<YesDelete>();
			// Both answers carry YesDelete. Only the Yes button has yes set, and both hold the
			// same three objects.
			yes.yes = answer == delete.yesObj;
			yes.yesObj = delete.yesObj;
			yes.noObj = delete.noObj;
			yes.textObj = delete.textObj;
		}
		// colorNumber 5 follows the five sets. levelType and firstLevel are left unset here.
		SelectLevel custom = Button("CustomPlay", 2f, -3.5f).AddComponent<SelectLevel>();
		custom.levelText = customText;
		custom.colorNumber = 5;
		custom.customLevels = true;

		// The five number texts are handed over in sets order.
		UpdateTexts texts = Make("UpdateTexts", 0f, 0f).AddComponent<UpdateTexts>();
		texts.textOrange = levelTexts[0];
		texts.textBlue = levelTexts[1];
		texts.textYellow = levelTexts[2];
		texts.textGreen = levelTexts[3];
		texts.textPurple = levelTexts[4];
	}

	// Left arrow, level number and right arrow of one set; returns the number's text object.
	static GameObject LevelRow (string set, float y, int levelType) {
		// The number starts at "1" and sits midway between its arrows, one unit to each side. The
		// custom row passes levelType 0.
		GameObject levelText = Text(set + "Level", -1.4f, y, "1");
		foreach (bool left in new bool[] { true, false }) {
			PrevOrNextLevel arrow = Button(set + (left ? "Left" : "Right"), left ? -2.4f : -0.4f, y).AddComponent<PrevOrNextLevel>();
			arrow.levelTextObject = levelText;
			arrow.left = left;
			arrow.levelType = levelType;
		}
		return levelText;
	}

	static void Race () {
		SetBackGroundColour colours = Common().AddComponent<SetBackGroundColour>();
		colours.orange = new Color(1f, 0.5f, 0f);
		colours.blue = new Color(0f, 0.4f, 1f);
		colours.yellow = new Color(1f, 0.9f, 0f);
		colours.green = new Color(0.2f, 0.8f, 0.2f);
		colours.purple = new Color(0.6f, 0.2f, 0.8f);
		colours.red = new Color(0.9f, 0.1f, 0.1f);

		// The white and black balls are built with bot false, so neither is tagged "Imitate".
		GameManager manager = Make("GameManager", 0f, 0f).AddComponent<GameManager>();
		manager.verticalWallContainer = Walls("VerticalWalls", true, null);
		manager.horizontalWallContainer = Walls("HorizontalWalls", false, null);
		manager.white = Ball("white", "blank", false);
		manager.black = Ball("black", "blank", false);
		manager.enemies = Enemies();
		manager.things = Things();

		manager.controller = Make("Controller", 0f, 0f);
		MovementController movement = manager.controller.AddComponent<MovementController>();
		movement.maxSpeed = 1f;
		movement.aceleration = 4f;
		string[] directions = { "up", "down", "left", "right" };
		// The four buttons form a cross around (0,-4.2), which is pixel (240,64). Up and down sit
		// half a unit above and below, left and right 1.2 units to the sides.
		float[,] places = { { 0f, -3.7f }, { 0f, -4.7f }, { -1.2f, -4.2f }, { 1.2f, -4.2f } };
		for (int i = 0; i < 4; i++) {
			Button(directions[i], places[i, 0], places[i, 1], manager.controller.transform).AddComponent<MovementButtons>().direction = directions[i];
		}

		// The grid's cells span -3 to 3. A border 0.2 thick centred at ±3.1 therefore covers 3.0
		// to 3.2 and meets the grid's edge. Unlike the inner walls, the borders are switched on
		// here.
		foreach (float side in new float[] { -1f, 1f }) {
			foreach (GameObject border in new GameObject[] { Wall("Border", 3.1f * side, 0f, 0.2f, 6.4f, null), Wall("Border", 0f, 3.1f * side, 6.4f, 0.2f, null) }) {
				border.GetComponent<MeshRenderer>().enabled = true;
				border.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}

	static void Editor () {
		Common();
		// The container is created before the LevelEditor, and every editor part hangs under it.
		// The Exit button below receives the same container.
		GameObject container = Make("NotDestroyableContainer", 0f, 0f);
		container.AddComponent<DontDestroyEditor>();
		GameObject editorObject = Make("LevelEditor", 0f, 0f, container.transform);
		LevelEditor editor = editorObject.AddComponent<LevelEditor>();
		editor.NotDestroyableContainer = container;
		editor.text = Text("Status", 1.5f, 3.6f, string.Empty, editorObject.transform);
		editor.selection = Sprite(Make("Selection", 0f, 0f, editorObject.transform), "blank");
		editor.verticalWalls = Walls("VerticalWalls", true, editorObject.transform);
		editor.horizontalWalls = Walls("HorizontalWalls", false, editorObject.transform);
		editor.wallObject = Sprite(Make("WallType", -1.85f, 4.4f, editorObject.transform), "walls_0");
		editor.enemyObject = Sprite(Make("EnemyType", -1.85f, 3.6f, editorObject.transform), "enemiesExp_0");
		editor.thingObject = Sprite(Make("ThingType", -1.85f, -3.6f, editorObject.transform), "thingsExp_0");
		GameObject[] enemies = Enemies(), things = Things();
		// Entry code - 1 holds the enemy for that code. Codes 3 and 4 share the side mover, and
		// codes 8 to 13 all share the circling enemy.
		editor.enemiesToInstantiate = Enumerable.Range(1, 13).Select(code => enemies[EnemyPrefab(code)]).ToArray();
		// Things stores each item at ThingPrefab(code), so this lookup hands back that code's own
		// item. For example, code 5 maps to index 15, where thing5 was stored.
		editor.thingsToInstantiate = Enumerable.Range(1, 32).Select(code => things[ThingPrefab(code)]).ToArray();

		// The names pair one to one with the rows of places, and each button's direction is its
		// name.
		string[] directions = { "wallLeft", "wallRight", "wall", "submit", "test", "enemyLeft", "enemyRight", "enemy", "thingLeft", "thingRight", "thing", "up", "left", "down", "right" };
		float[,] places = { { -2.6f, 4.4f }, { -1.1f, 4.4f }, { -0.35f, 4.4f }, { 1.1f, 4.4f }, { 1.85f, 4.4f },
			{ -2.6f, 3.6f }, { -1.1f, 3.6f }, { -0.35f, 3.6f }, { -2.6f, -3.6f }, { -1.1f, -3.6f }, { -0.35f, -3.6f },
			{ 1.5f, -3.6f }, { 0.75f, -4.4f }, { 1.5f, -4.4f }, { 2.25f, -4.4f } };
		for (int i = 0; i < directions.Length; i++) {
			LevelEditorButtons button = Button(directions[i], places[i, 0], places[i, 1], editorObject.transform).AddComponent<LevelEditorButtons>();
			button.direction = directions[i];
			button.text = editor.text;
		}
		// Exit sits in the top-right corner at (2.6,4.4), on the same row as submit and test.
		SelectLesson exit = Lesson(Button("Exit", 2.6f, 4.4f, editorObject.transform), "MenuScene", 1);
		exit.editorExit = true;
		exit.NotDestroyableContainer = container;
	}

	// Every scene has the main camera and a PersistanceControl.
	static GameObject Common () {
		GameObject camera = Make("Main Camera", 0f, 0f);
		// The MainCamera tag is what Camera.main finds, which is the camera the host's look
		// command projects positions through.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		// Every scene adds one PersistanceControl. Its Awake keeps only the first and destroys the
		// copies made by later scenes.
		Make("PersistanceControl", 0f, 0f).AddComponent<PersistanceControl>();
		return camera;
	}

	// The 25 wall pieces "1" to "25" of a grid: vertical ones on each cell's right edge, horizontal
	// ones on its bottom edge, shown and solid only once a level or the editor turns them on.
	static GameObject Walls (string name, bool vertical, Transform parent) {
		GameObject container = Make(name, 0f, 0f, parent);
		for (int cell = 0; cell < 25; cell++) {
			// Cells run row by row: column cell % 5, row cell / 5. For cell 7 (column 2, row 1)
			// the centre is (0,1.2), so vertical wall "8" goes at (0.6,1.2) and horizontal wall
			// "8" at (0,0.6).
			float x = -2.4f + 1.2f * (cell % 5), y = 2.4f - 1.2f * (cell / 5);
			if (vertical) {
				// Names run from "1" to "25", one above the cell index.
				Wall("" + (cell + 1), x + 0.6f, y, 0.2f, 1.2f, container.transform);
			} else {
				Wall("" + (cell + 1), x, y - 0.6f, 1.2f, 0.2f, container.transform);
			}
		}
		return container;
	}

	static GameObject Wall (string name, float x, float y, float width, float height, Transform parent) {
		GameObject wall = Make(name, x, y, parent);
		// The renderer and collider are added switched off. A level or the editor must enable both
		// before the wall shows or blocks anything.
		wall.AddComponent<MeshRenderer>().enabled = false;
		BoxCollider2D box = wall.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.enabled = false;
		return wall;
	}

	// A ball: a trigger collider first, for touches, and a solid one, for walls. The trigger reaches
	// past the solid one by more than a frame's move, so a touch comes before a stop, and two balls
	// on either side of a wall do not touch.
	static GameObject Ball (string name, string sprite, bool bot) {
		GameObject ball = Sprite(Engine.Prefab(name), sprite);
		// GetComponent returns the first CircleCollider2D, which is the trigger. It must be added
		// and sized before the solid 0.2 one, or the radii would swap.
		ball.AddComponent<CircleCollider2D>().isTrigger = true;
		ball.GetComponent<CircleCollider2D>().radius = 0.3f;
		ball.AddComponent<CircleCollider2D>().radius = 0.2f;
		ball.AddComponent<Rigidbody2D>();
		playerController player = ball.AddComponent<playerController>();
		player.speed = 3f;
		player.imitateBot = bot;
		// Only bots carry the "Imitate" tag.
		if (bot) ball.tag = "Imitate";
		return ball;
	}

	// GameManager's enemy table: enemies[0] and [1] chase, [2] circles, [3] moves side to side, [4]
	// and [5] are the mirrored bots, [6] moves at random.
	static GameObject[] Enemies () {
		GameObject[] enemies = new GameObject[7];
		chase chaser = Enemy("chaseBlack", 1).AddComponent<chase>();
		chaser.speed = 0.3f;
		enemies[0] = chaser.gameObject;
		chaser = Enemy("chaseWhite", 2).AddComponent<chase>();
		chaser.speed = 0.3f;
		enemies[1] = chaser.gameObject;
		Circling circling = Enemy("circling", 8).AddComponent<Circling>();
		circling.speed = 1f;
		enemies[2] = circling.gameObject;
		SideMove side = Enemy("sideMove", 3).AddComponent<SideMove>();
		side.speed = 1f;
		side.distance = 1.2f;
		side.horizontal = true;
		enemies[3] = side.gameObject;
		enemies[4] = Ball("botWhite", "enemiesExp_4", true);
		enemies[5] = Ball("botBlack", "enemiesExp_5", true);
		// Of the two bots, only the black one is inverse.
		enemies[5].GetComponent<playerController>().inverse = true;
		enemies[6] = Enemy("random", 7);
		// Enemy adds no movement script here; RandomMovement is added afterwards.
		enemies[6].AddComponent<RandomMovement>().movementSpeed = 0.1f;
		return enemies;
	}

	/// <summary>
	/// The sprite index is code - 1, matching the editor's list. The kinematic body keeps physics
	/// from moving the enemy.
	/// </summary>
	static GameObject Enemy (string name, int code) {
		GameObject enemy = Sprite(Engine.Prefab(name), "enemiesExp_" + (code - 1));
		enemy.AddComponent<CircleCollider2D>().isTrigger = true;
		enemy.GetComponent<CircleCollider2D>().radius = 0.3f;
		enemy.AddComponent<Rigidbody2D>().isKinematic = true;
		return enemy;
	}

	// GameManager's item table, code by code: blocks, boxes, door buttons and doors, teleport
	// entrances and exits.
	static GameObject[] Things () {
		GameObject[] things = new GameObject[32];
		for (int code = 1; code <= 32; code++) {
			GameObject thing = Sprite(Engine.Prefab("thing" + code), "thingsExp_" + (code - 1));
			thing.AddComponent<Rigidbody2D>().isKinematic = true;
			// Entrances are the odd codes from 11 to 31; their exits, the even codes from 12 up,
			// get no collider. Codes 5 and 8 are door buttons.
			bool entrance = code >= 11 && code % 2 == 1, button = code == 5 || code == 8;
			if (code == 2 || code == 3) {
				thing.AddComponent<BoxDestroy>();
			} else if (entrance) {
				thing.AddComponent<Teleport>();
			} else if (button) {
				thing.AddComponent<OpenCloseDoors>();
			} else {
				thing.AddComponent<Nothing>();
			}
			// Codes up to 10 and the entrances get a box. Entrances and buttons get a 0.6 trigger;
			// the rest get a solid 1-unit square. Code 4, for example, is a solid square, while
			// code 14 has no collider at all.
			if (code <= 10 || entrance) {
				BoxCollider2D box = thing.AddComponent<BoxCollider2D>();
				box.isTrigger = entrance || button;
				box.size = box.isTrigger ? new Vector2(0.6f, 0.6f) : new Vector2(1f, 1f);
			}
			things[ThingPrefab(code)] = thing;
		}
		return things;
	}

	/// <summary>
	/// Codes 1 to 13 map to table slots. Any other code throws IndexOutOfRangeException.
	/// </summary>
	static int EnemyPrefab (int code) {
		return new int[] { 0, 1, 3, 3, 4, 5, 6, 2, 2, 2, 2, 2, 2 }[code - 1];
	}

	static int ThingPrefab (int code) {
		// Codes 21 to 32 map to 20 to 31. The table for codes 1 to 20 uses each of 0 to 19 once,
		// so all 32 slots get filled exactly once.
		return code > 20 ? code - 1 : new int[] { 0, 2, 1, 3, 15, 13, 14, 12, 10, 11, 4, 7, 5, 8, 6, 9, 16, 17, 18, 19 }[code - 1];
	}

	static GameObject Make (string name, float x, float y, Transform parent = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0f);
		// Setting parent after position keeps the world position, so x and y stay world
		// coordinates under any parent.
		o.transform.parent = parent;
		return o;
	}

	static GameObject Sprite (GameObject o, string sprite) {
		// Loads every sprite from the resource named by the part before the first underscore
		// ("walls" for "walls_0"), then picks the exact name. First throws if no sprite matches.
		o.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<UnityEngine.Sprite>(sprite.Split('_')[0]).First(s => s.name == sprite);
		return o;
	}

	static GameObject Button (string name, float x, float y, Transform parent = null) {
		GameObject button = Sprite(Make(name, x, y, parent), "blank");
		// A 0.6 box is 48 pixels square.
		button.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.2f);
		return button;
	}

	static GameObject Text (string name, float x, float y, string text, Transform parent = null) {
		GameObject o = Make(name, x, y, parent);
		o.AddComponent<TextMesh>().text = text;
		// The host's look command reports the text only while this MeshRenderer is enabled.
		o.AddComponent<MeshRenderer>();
		return o;
	}

	static SelectLesson Lesson (GameObject button, string scene, int level) {
		SelectLesson lesson = button.AddComponent<SelectLesson>();
		lesson.transitionToScene = scene;
		lesson.level = level;
		// Every button made through Lesson starts locked; only the level and the scene vary.
		lesson.locked = true;
		return lesson;
	}
}
