// The start: plays the host's part. Builds the menu scene as the Unity scene holds it, loads it, then reads
// commands from standard input until it ends: tap NAME, swipe left|right, back, wait SECONDS.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Load builds the scene and the other members drive EngineLoop frame by frame; the tests call the
/// same members, so Load must run before any input helper.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Each frame the helpers run advances the game clock by this much, so Wait(2) runs about 60
	/// frames and a Tap runs two.
	/// </summary>
	const float FrameTime = 1 / 30f;

	// Each page's ButtonAnims (the daily bonus: its popup) and the buttons it shows, named as OnButtonClick dispatches.
	static readonly string[][] Pages =
	{
		new[] { "_UIMenu", "Play", "Store", "Settings", "LeaderBoard", "Achievements", "SignIn", "Shop", "MoreGames", "RemoveAds", "DailyBonus", "Share" },
		new[] { "_UIMode", "Back", "Level", "FreeMode" },
		new[] { "_UILevels", "Back", "LButton1", "RButton2", "LevelCollider", "UnlockAll" },
		new[] { "_UISettings", "Back", "Sound", "CreditsButton", "PromoCode", "PrivacyPolicy" },
		new[] { "_UIStore", "Back", "NoAdsPurchase", "AllVehicles", "AllVehiclesAndLevels" },
		new[] { "_UIExit", "Exit", "PlayOn", "FeedBack" },
		new[] { "_ratePopUP", "Yes", "No", "Later" },
		new[] { "_UIDailyBonus", "Claim", "Close" },
	};

	/// <summary>
	/// Maps each button name to its single object; Button fills it in Pages order, Load clears it,
	/// and the tests read it.
	/// </summary>
	public static readonly Dictionary<string, GameObject> Buttons = new Dictionary<string, GameObject>();
	/// <summary>
	/// Load sets it from _gCameraObj, so ScreenPoint, and with it Tap, needs a Load first.
	/// </summary>
	static Camera camera;

	/// <summary>
	/// Finds any instance field, public or not; a name that is not found gives null, and Get then
	/// throws NullReferenceException.
	/// </summary>
	static FieldInfo Field(string name) => typeof(MenuPageHandler).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	public static object Get(MenuPageHandler handler, string name) => Field(name).GetValue(handler);
	/// <summary>
	/// Returns the same object, so a placement can be assigned or chained.
	/// </summary>
	static GameObject At(GameObject gameObject, float x, float y, float z)
	{
		gameObject.transform.position = new Vector3(x, y, z);
		return gameObject;
	}

	public static MenuPageHandler Load()
	{
		// Clearing first empties the object list, pending invokes and coroutines, the quit flag
		// and the clock, so a second Load starts from an empty scene.
		EngineLoop.Clear();
		Buttons.Clear();
		var menu = new GameObject("MenuPageHandler");
		MenuPageHandler handler = menu.AddComponent<MenuPageHandler>();
		menu.AddComponent<MuteSound>();
		// OnButtonClickPlaySound looks for an AudioSource on the SoundsManager's own object, so
		// both go on one object.
		new GameObject("ButtonClick").AddComponent<SoundsManager>().gameObject.AddComponent<AudioSource>();
		new GameObject("AchievementsHandler").AddComponent<AchievementsHandler>();

		// Every object the handler is given: one named after its field, holding the component the field's type asks for.
		foreach (FieldInfo field in typeof(MenuPageHandler).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			Type type = field.FieldType;
			object value = type == typeof(GameObject) ? new GameObject(field.Name)
				: type == typeof(Transform) ? new GameObject(field.Name).transform
				: typeof(Component).IsAssignableFrom(type) ? new GameObject(field.Name).AddComponent(type)
				: type == typeof(Texture2D) ? new Texture2D()
				: type == typeof(Material) ? new Material() : null;
			// Fields of any other type, such as arrays, keep their defaults; the arrays the
			// handler needs are filled just below.
			if(value != null)
				field.SetValue(handler, value);
		}
		Field("_Wheels").SetValue(handler, new[] { new GameObject("Wheel1"), new GameObject("Wheel2") });
		handler._WheelForTitleTractor = new[] { new GameObject("TitleWheel1"), new GameObject("TitleWheel2") };
		Field("_SpritesToChangeOpacity").SetValue(handler, Enumerable.Range(1, GlobalVariables.iTotalLevels)
			.Select(i => new GameObject("LevelSprite" + i).AddComponent<SpriteRenderer>()).ToArray());

		// The reflection loop made _gCameraObj a bare GameObject; the Camera added here is the one
		// ScreenPoint projects through.
		camera = ((GameObject)Get(handler, "_gCameraObj")).AddComponent<Camera>();
		((GameObject)Get(handler, "_gSwipeCamera")).AddComponent<Camera>();
		var swipe = (SwipeControl)Get(handler, "_sSwipeControl");
		// SwipeControl keeps currentValue between 0 and this value.
		swipe.maxValue = 13;
		swipe.gameObject.AddComponent<Example3DObjectCharacter>().swipeCtrl = swipe;

		// Where the intro and the page moves take the camera and the tractors.
		handler._CameraMenu = At((GameObject)Get(handler, "_gCameraObj"), 0, 5, -20);
		At(handler._CameraFinalPos, 0, 2, -10).transform.eulerAngles = new Vector3(10, 0, 0);
		At(handler._TractorFinalPos, 0, 0, 0);
		iTweenPath tractorPath = new GameObject("TractorPath").AddComponent<iTweenPath>();
		tractorPath.pathName = "TractorPath";
		// The path ends at the origin, where _TractorFinalPos stands.
		tractorPath.nodes = new[] { new Vector3(-20, 0, 5), new Vector3(-8, 0, 2), Vector3.zero };
		At(handler._TRactorMenu, -20, 0, 5);
		Field("posMainCamera").SetValue(handler, handler._CameraFinalPos.transform);
		At(((Transform)Get(handler, "posTractorZoomOutCamera")).gameObject, 0, 4, -16);
		At(((Transform)Get(handler, "posTractorZoomInCamera")).gameObject, 0, 2, -6);
		At(((Transform)Get(handler, "posTractorStart")).gameObject, -15, 0, 0);
		At(((Transform)Get(handler, "posTractorCenter")).gameObject, 0, 0, 0);
		At(((Transform)Get(handler, "posTractorEnd")).gameObject, 15, 0, 0);

		// The buttons: hidden until their page shows them, one box collider each, on a grid; the carousel's arrows on the edges.
		var popUp = (GameObject)Get(handler, "_UIDailyBonus");
		popUp.AddComponent<PopUpEntryAnimation>();
		foreach (string[] page in Pages)
		{
			// Skip(1) drops the ButtonAnims field name; Button returns the existing object for a
			// name it has seen, so Back is one object shared by four pages.
			GameObject[] buttons = page.Skip(1).Select(Button).ToArray();
			// These buttons stay active but sit under the popup, which is hidden below, so
			// Physics.Raycast treats them as hidden until the popup shows.
			if(page[0] == "_UIDailyBonus")
				foreach (GameObject button in buttons)
				{
					button.SetActive(true);
					button.transform.parent = popUp.transform;
				}
			else
				((ButtonAnims)Get(handler, page[0]))._Buttons = buttons;
		}
		// x = -6 projects to screen x 40 and x = 6 to 1240, beyond 128 and 1152, the 10% edges of
		// the 1280-pixel screen, so taps there count as edge taps for SwipeControl.
		At(Buttons["LButton1"], -6, 0, 0);
		At(Buttons["RButton2"], 6, 0, 0);
		// This runs before EngineLoop.Load sets loaded, so hiding prints nothing.
		foreach (string hidden in new[] { "_UIDailyBonus", "_StorePage", "_gMode", "_gLevels", "_gSettings", "_gStore", "_LevelsUnlockPopUp" })
			((GameObject)Get(handler, hidden)).SetActive(false);
		Buttons["DailyBonus"].AddComponent<GUITexture>();
		Buttons["RemoveAds"].AddComponent<GUITexture>();
		// These replace the separate objects the reflection loop made for these fields, so the
		// handler toggles the very buttons that taps reach.
		Field("_DailyRewardsBtn").SetValue(handler, Buttons["DailyBonus"]);
		Field("_RemoveAdsMenu").SetValue(handler, Buttons["RemoveAds"]);
		Field("_CreditsButton").SetValue(handler, Buttons["CreditsButton"]);

		// Awake runs last, once every field is set; Start waits for the first Frame.
		EngineLoop.Load();
		return handler;
	}

	static GameObject Button(string name)
	{
		// The slot is the number of buttons already made: n = 0 sits at (-4, -3) and n = 12 at
		// (-3.2, -2.2), eleven to a row 0.8 apart; the 0.6-wide boxes leave gaps, so a tap hits
		// one button.
		if(!Buttons.TryGetValue(name, out GameObject button))
		{
			int n = Buttons.Count;
			button = At(new GameObject(name), -4 + n % 11 * 0.8f, -3 + n / 11 * 0.8f, 0);
			button.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
			button.SetActive(false);
			Buttons[name] = button;
		}
		return button;
	}

	public static void Wait(float seconds)
	{
		// Stops early once Application.Quit has set EngineLoop.quit.
		for (float t = 0; t < seconds && !EngineLoop.quit; t += FrameTime)
			EngineLoop.Frame(FrameTime);
	}

	public static void Touch(TouchPhase phase, Vector3 position)
	{
		// The touch lasts one frame and is cleared afterwards, so the next frame sees no touch.
		Input.touches = new[] { new Touch { phase = phase, position = position } };
		Input.mousePosition = position;
		EngineLoop.Frame(FrameTime);
		Input.touches = new Touch[0];
	}

	// A touch that begins and ends on the button, where the camera sees it.
	public static Vector3 ScreenPoint(string name) => camera.WorldToScreenPoint(Buttons[name].transform.position);

	public static void Tap(string name)
	{
		// Began and Ended at one point make a move of 0 px, which SwipeControl does not treat as a
		// swipe.
		Vector3 position = ScreenPoint(name);
		Touch(TouchPhase.Began, position);
		Touch(TouchPhase.Ended, position);
	}

	// A touch from the screen's centre that ends 300 px to the left or the right.
	public static void Swipe(bool toTheLeft)
	{
		// 300 px is well past SwipeControl's 50 px threshold; a left swipe moves the page on by
		// one.
		var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Touch(TouchPhase.Began, centre);
		Touch(TouchPhase.Ended, centre + new Vector3(toTheLeft ? -300 : 300, 0, 0));
	}

	public static void Back()
	{
		// GetKeyDown(Escape) is true for this one frame only.
		Input.keyDown = KeyCode.Escape;
		EngineLoop.Frame(FrameTime);
		Input.keyDown = KeyCode.None;
	}

	public static void Main()
	{
		Load();
		string line;
		while (!EngineLoop.quit && (line = Console.ReadLine()) != null)
		{
			// Splits into at most two words, so the argument keeps any inner spaces; a blank line
			// is skipped without an echo.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
				continue;
			// The echo shows the page and touch state from before the command runs.
			Console.WriteLine($"> {line.Trim()}   [page {MenuPageHandler.Instance.mSelectedPage}, touch {(GlobalVariables.mb_TouchEnabled ? "on" : "off")}]");
			string argument = words.Length > 1 ? words[1] : "";
			// An unknown button name, an unknown command or a wait without a number prints the
			// help line.
			if(words[0] == "tap" && Buttons.ContainsKey(argument))
				Tap(argument);
			else if(words[0] == "swipe" && (argument == "left" || argument == "right"))
				Swipe(argument == "left");
			else if(words[0] == "back")
				Back();
			else if(words[0] == "wait" && float.TryParse(argument, out float seconds))
				Wait(seconds);
			else
				Console.WriteLine("commands: tap NAME (" + string.Join(", ", Buttons.Keys) + "), swipe left|right, back, wait SECONDS");
		}
	}
}
