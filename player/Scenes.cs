/*
 * Builds each scene's objects in code and gives the builders to Engine.scenes, whose index is the
 * level number that Engine.LoadLevel and Application.LoadLevel use. UI objects go through Make,
 * which places them at a screen pixel with z 0 and, when given a width, a box collider centred
 * there. The camera sits at z -10, so a tap's ray along +z reaches those boxes. Scripts get their
 * objects by field assignment here; Awake has already run inside AddComponent, while Start waits
 * for the engine's first frame.
 */
using UnityEngine;

/// <summary>
/// The game's three scenes, built in code in place of Unity's scene files. UI objects sit at
/// screen pixels with box colliders around their centres.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registers scenes 0 to 2 with the engine; scene 0 runs the named main menu script.
	/// </summary>
	public static void Register(string menu)
	{
		// Clearing first keeps a second Register from appending after the old builders, which
		// would leave index 0 on the old main menu.
		Engine.scenes.Clear();
		// The lambda captures menu, so scene 0 builds the same script type on every reload.
		Engine.scenes.Add(() => MainMenu(menu));
		Engine.scenes.Add(LevelSelection);
		Engine.scenes.Add(GamePlay);
	}

	/// <summary>
	/// A zero width gives no collider, so ray casts and trigger checks pass through the object;
	/// height runs along y and depth stays 1.
	/// </summary>
	private static GameObject Make(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0f);
		made.transform.parent = parent == null ? null : parent.transform;
		if (width > 0f)
		{
			made.AddComponent<Collider>().size = new Vector3(width, height, 1f);
		}
		return made;
	}

	private static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", 400f, 240f, 0f, 0f);
		// At z -10 the ray origin lies outside every box spanning z -0.5 to 0.5, which
		// Physics.Raycast needs, since it skips a collider that holds the origin.
		camera.transform.position.z = -10f;
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	private static void MainMenu(string menu)
	{
		MainCamera();
		GameObject playButton = Make("PlayButton", 400f, 240f, 160f, 80f);
		playButton.AddComponent<Button>();
		playButton.AddComponent<SpriteRenderer>();
		Make("MoreButton", 100f, 60f, 100f, 60f).AddComponent<Button>();
		Make("FeedbackButton", 250f, 60f, 100f, 60f).AddComponent<Button>();
		Make("TopappsButton", 550f, 60f, 100f, 60f).AddComponent<Button>();
		Make("LeaderBoard", 700f, 60f, 100f, 60f).AddComponent<Button>();
		GameObject drivingstyle = Make("drivingstyle", 400f, 320f, 0f, 0f);
		GameObject musicButton = Make("MusicButton", 740f, 420f, 60f, 60f);
		Sprite offImage = new Sprite {name = "OffImage"};
		musicButton.AddComponent<SpriteRenderer>().sprite = offImage;

		GameObject mainMenu = new GameObject("MainMenu");
		// dynamic lets the assignments below serve either script type, and a field the chosen type
		// lacks fails only at run time; the Component cast gives the conditional one type.
		dynamic script = menu == "MainMenuSceneScript1"
			? mainMenu.AddComponent<MainMenuSceneScript1>()
			: (Component) mainMenu.AddComponent<MainMenuSceneScript>();
		script.sound_touch = new AudioClip {name = "sound_touch"};
		script.Menubackground = new AudioClip {name = "Menubackground"};
		script.soundvocal = new AudioClip {name = "soundvocal"};
		script.OffImage = offImage;
		script.OnImage = new Sprite {name = "OnImage"};
		script.drivingstyle = drivingstyle;
		script.steering = Make("steering", 300f, 320f, 120f, 60f, drivingstyle);
		script.tilt = Make("tilt", 500f, 320f, 120f, 60f, drivingstyle);
		script.settings = Make("settings", 60f, 420f, 60f, 60f);
		script.MusicButton = musicButton;
		// Hiding the parent also makes steering and tilt inactive in the hierarchy, so finds, taps
		// and frames skip them until drivingstyle is shown.
		drivingstyle.SetActive(false);
	}

	private static void LevelSelection()
	{
		MainCamera();
		GameObject levelSelection = new GameObject("LevelSelection");
		levelSelection.AddComponent<AudioSource>();
		LevelSelectionSceneScript script = levelSelection.AddComponent<LevelSelectionSceneScript>();
		script.sound_touch = new AudioClip {name = "sound_touch"};
		script.LevelPictures = new GameObject[20];
		script.Locks = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			// Five columns by four rows, filled left to right, then down; level 7 sits at x 120 +
			// 140 * 2 = 400, y 380 - 90 * 1 = 290.
			float x = 120f + 140f * (i % 5), y = 380f - 90f * (i / 5);
			script.LevelPictures[i] = Make("Level" + i, x, y, 100f, 70f);
			script.Locks[i] = Make("Lock" + i, x, y, 0f, 0f);
			script.Locks[i].SetActive(false);
		}
		script.levelLockedDialogue = Make("levelLockedDialogue", 400f, 240f, 0f, 0f);
		// Level12 sits at the same spot (400, 200); at z -1 the ray enters OK at distance 8.5,
		// before Level12 at 9.5, so OK takes the tap while the dialog shows.
		Make("OK", 400f, 200f, 100f, 50f, script.levelLockedDialogue).transform.position.z = -1f;
		script.levelLockedDialogue.SetActive(false);
		script.Backbutton = Make("Backbutton", 60f, 440f, 80f, 50f);
		script.loading = Make("loading", 400f, 240f, 0f, 0f);
		script.loading.SetActive(false);
		script.VideoButton = Make("VideoButton", 740f, 440f, 80f, 50f);
		script.VideoButton.AddComponent<DialogButton>();
	}

	/// <summary>
	/// A box on the road (x, z), one unit high.
	/// </summary>
	private static GameObject Road(string name, float x, float z, float width, float depth, string tag = "Untagged")
	{
		// Wall at (10, 30), width 4, depth 1 spans x 8 to 12 and z 29.5 to 30.5.
		GameObject thing = Make(name, x, 0f, width, 1f);
		thing.transform.position.z = z;
		thing.GetComponent<Collider>().size.z = depth;
		thing.tag = tag;
		return thing;
	}

	private static void GamePlay()
	{
		MainCamera().AddComponent<Taffic>();
		GameObject gamePlay = new GameObject("GamePlay");
		gamePlay.tag = "GamePlay";
		gamePlay.AddComponent<GameTimer>();
		gamePlay.AddComponent<GamePlayScript>();
		GameObject light = new GameObject("Light");
		light.AddComponent<Light>();
		light.AddComponent<Lightcontrol>();

		Road("Wall", 10f, 30f, 4f, 1f, "destroy");
		Road("CarToWall", 10f, 10f, 2f, 4f).AddComponent<Movement>();
		// Engine.CheckTriggers fires OnTriggerEnter only for pairs holding a trigger, and this
		// checkpoint is the only trigger built here.
		Road("Checkpoint", -10f, 20f, 4f, 1f).GetComponent<Collider>().isTrigger = true;
		Road("CarToCheckpoint", -10f, 10f, 2f, 4f).AddComponent<Movement>();
		Road("PlayerCar", 0f, 20f, 2f, 4f, "Collider");
		Road("Car", 0f, 0f, 2f, 4f).AddComponent<Movement>();
	}
}
