// The engine's part on this machine: builds scene 0 ("MainMenu") and scene 2 (the mission scene)
// from blank placeholder objects wired as the scenes would be, loads scene 0, then runs the
// commands read from standard input, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	// The method that each Toggle of the loaded scene is wired to.
	static readonly Dictionary<string, Action> toggles = new Dictionary<string, Action>();

	public static void Main()
	{
		Boot();
		string line;
		// Ends when a script calls Application.Quit, which sets Engine.Quit, or when standard
		// input runs out and ReadLine gives null.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			Do(line);
		}
	}

	// A first run: no PlayerPrefs, time running, scene 0 loaded.
	public static void Boot()
	{
		Engine.Prefs.Clear();
		Engine.Quit = false;
		Time.timeScale = 1;
		// Scenes only names the scenes for loadedLevelName; index 1 has no scene, and Build below
		// sends every index other than 0 to Mission.
		Engine.Scenes = new string[] { "MainMenu", null, "Mission" };
		Engine.Build = index =>
		{
			// Each build starts a new object list, so the toggle map is emptied with it; only
			// MainMenu refills it.
			toggles.Clear();
			if (index == 0)
			{
				MainMenu();
			}
			else
			{
				Mission();
			}
		};
		Engine.Load(0);
	}

	public static void Do(string line)
	{
		// Runs of spaces collapse, so a blank or all-space line gives no words and falls into the
		// empty case.
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Run prints any exception and returns, so a line with too few words, an unknown object or
		// a bad number is reported and the loop goes on.
		Engine.Run(() =>
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "":
					break;
				case "click":
					// Word 1 names the object, word 2 the method, the rest its arguments: "click 2
					// BtnControl 2" calls BtnControl with 2 on the object named "2".
					Click(words[1], words[2], words.Skip(3).ToArray());
					break;
				case "toggle":
					// The stub Toggle fires nothing when isOn changes, so the method wired in the
					// toggles map is called by hand; a name not in the map throws
					// KeyNotFoundException.
					Find(words[1]).GetComponent<Toggle>().isOn = words[2] == "on";
					toggles[words[1]]();
					break;
				case "key":
					// The key counts as pressed for this one frame only: Frame resets Engine.Key
					// to None when it ends.
					Engine.Key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
					Engine.Frame(1 / 60f);
					break;
				case "wait":
					// Seconds become 60 frames each, rounded: "wait 2.9" gives 174 frames, "wait
					// 0.1" gives 6; Frame scales each step by Time.timeScale, so at 0 scripts see
					// no time pass.
					for (int frame = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60); frame > 0; frame--)
					{
						Engine.Frame(1 / 60f);
					}
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		});
		// A LoadLevel from the command only sets Engine.pending; Settle builds that scene now, so
		// the next line already sees it.
		Engine.Settle();
	}

	static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		// GameObject.Find sees only active objects, so a hidden object fails here just like a
		// missing one.
		if (!found)
		{
			throw new ArgumentException(name + " is not shown");
		}
		return found;
	}

	// A tap on a button wired to a public method of a script on the object.
	static void Click(string objectName, string methodName, string[] args)
	{
		GameObject target = Find(objectName);
		Button button = target.GetComponent<Button>();
		// Only objects with a Button can refuse a tap; objects without one, such as Menu or
		// GameController, always take it.
		if (button && !button.interactable)
		{
			Console.WriteLine(objectName + " takes no tap");
			return;
		}
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		{
			// Scripts are tried in the order they were added, and the first whose type has a
			// public method of that name wins.
			MethodInfo method = script.GetType().GetMethod(methodName);
			if (method != null)
			{
				// Each word is converted to its parameter's type with the invariant culture;
				// surplus words are ignored, and too few throw before the call is made.
				object result = method.Invoke(script, method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				if (method.ReturnType != typeof(void))
				{
					// A bool result prints as True or False.
					Console.WriteLine(result);
				}
				return;
			}
		}
		throw new ArgumentException("no script on " + objectName + " has " + methodName);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		Console.WriteLine("shown: " + string.Join(" ", Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
		foreach (Text text in Engine.Objects.SelectMany(o => o.GetComponents<Text>()))
		{
			Console.WriteLine("text " + text.name + ": " + text.text);
		}
		foreach (GameObject camera in Engine.Objects.Where(o => o.name == "MainCamera"))
		{
			Console.WriteLine("MainCamera at " + camera.transform.position);
		}
		Console.WriteLine("music " + (Engine.Objects.First(o => o.name == "Music").GetComponent<AudioSource>().isPlaying ? "plays" : "is silent"));
		Console.WriteLine("prefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
	}

	static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.SetActive(active);
		// Parenting ties activeInHierarchy to the parent: children of an inactive holder stay
		// hidden.
		if (parent)
		{
			made.transform.parent = parent.transform;
		}
		return made;
	}

	static GameObject Point(string name, GameObject parent, float x, float y, float z)
	{
		GameObject point = Make(name, true, parent);
		point.transform.position = new Vector3(x, y, z);
		return point;
	}

	static void Path(GameObject holder, string name, params Vector3[] nodes)
	{
		// Many paths share one holder object; iTweenPath.GetPath looks them up by pathName, not by
		// object.
		iTweenPath path = holder.AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = nodes;
	}

	// Sets a public field by name, as a scene's saved wiring does.
	static void Wire(object script, string field, object value)
	{
		// GetField finds public instance fields only; Mission builds names such as L1Objectives
		// from the level number.
		script.GetType().GetField(field).SetValue(script, value);
	}

	static void MainMenu()
	{
		// Engine calls Awake, Start and Update in the order objects are made, so this creation
		// order is also the scripts' call order.
		Make("admob").AddComponent<GoogleMobileAdsDemoScript>();
		MainMenuController menu = Make("Menu").AddComponent<MainMenuController>();
		menu.Musix = Make("Music").AddComponent<AudioSource>();
		menu.sound = Make("Click").AddComponent<AudioSource>();
		// The settings panel starts hidden, so the toggle command cannot find its toggles until a
		// script shows the panel.
		menu.Setting_Panel = Make("SettingPanel", false);
		menu.Tmusic = Make("MusicToggle", true, menu.Setting_Panel).AddComponent<Toggle>();
		menu.Sounds = Make("SoundToggle", true, menu.Setting_Panel).AddComponent<Toggle>();
		toggles["MusicToggle"] = menu.ToggleMusic;
		toggles["SoundToggle"] = menu.ToggleSound;
		Make("Inventry").AddComponent<InventrySystem>().score_text = Make("Score").AddComponent<Text>();
	}

	// Level l (0 to 4) has its camera and player positions at x = 100 * l, five objectives with a
	// text mesh and a cube as markers, a second-camera point, and a path to it with its "_revs"
	// twin back to the camera position.
	static void Mission()
	{
		Make("admob").AddComponent<GoogleMobileAdsDemoScript>();
		GameController game = Make("GameController").AddComponent<GameController>();
		game.Musix = Make("Music").AddComponent<AudioSource>();
		game.btnSound = Make("Click").AddComponent<AudioSource>();
		// The scene's own back key handling; its toggles stay unassigned.
		MainMenuController menu = Make("Menu").AddComponent<MainMenuController>();
		menu.Musix = game.Musix;
		menu.sound = game.btnSound;
		game.MainCamera = Make("MainCamera");
		game.LevelButton = Make("LevelButton");
		// Buttons are named "0" to "4" so a click line can address them by level number; each has
		// a Button, so Program.Click honours its interactable flag.
		for (int level = 0; level < 5; level++)
		{
			GameObject button = Make(level.ToString(), true, game.LevelButton);
			button.AddComponent<Button>();
			button.AddComponent<LevelController>();
		}
		// back gets no Button, so it always takes a tap.
		Make("back", true, game.LevelButton).AddComponent<LevelController>();
		game.HintDialog = Make("HintDialog");
		game.Player = Make("Player");
		game.ZoomSlider = Make("ZoomSlider");
		game.Shoot_button = Make("ShootButton");
		game.pause_btn = Make("PauseButton");
		game.timer = Make("Timer");
		game.TimerText = game.timer.AddComponent<Text>();
		game.dialog_panel = Make("PlayPanel", false);
		game.dialogBoxs = new GameObject[] { Make("ObjSuccessDialog", false), Make("PauseDialog", false), Make("ObjfailedDialog", false) };
		game.ActionPreset = Make("ActionPreset");
		game.ActionPreset.AddComponent<AS_ActionCamera>();
		game.Environment1 = Make("Environment1");
		game.Environment2 = Make("Environment2");
		game.SecondCamera = Make("SecondCamera", false);
		// The points holder is hidden, so its children are invisible to GameObject.Find, yet
		// scripts still read their positions through the arrays.
		GameObject points = Make("Points", false);
		GameObject paths = Make("Paths");
		ObjectivesController objectives = Make("ObjectiveController").AddComponent<ObjectivesController>();
		objectives.Red = new Texture { name = "Red" };
		objectives.Green = new Texture { name = "Green" };
		objectives.Levels = new GameObject[5];
		game.CameraPosition = new GameObject[5];
		game.PlayerPositions = new GameObject[5];
		for (int l = 0; l < 5; l++)
		{
			game.CameraPosition[l] = Point("Camera" + l, points, 100 * l, 20, 0);
			game.PlayerPositions[l] = Point("PlayerAt" + l, points, 100 * l, 0, 0);
			objectives.Levels[l] = Make("Level" + l, false);
			GameObject[] objs = new GameObject[5], meshes = new GameObject[5], cubes = new GameObject[5], cameraPoints = new GameObject[5];
			TextMesh[] texts = new TextMesh[5];
			for (int i = 1; i <= 5; i++)
			{
				objs[i - 1] = Make("L" + l + "Obj" + i, true, objectives.Levels[l]);
				meshes[i - 1] = Make("L" + l + "Text" + i, true, objectives.Levels[l]);
				texts[i - 1] = meshes[i - 1].AddComponent<TextMesh>();
				cubes[i - 1] = Make("L" + l + "Cube" + i, true, objectives.Levels[l]);
				cubes[i - 1].AddComponent<Renderer>();
				// Objective i of level l gets its point at (100l + 10i, 5, 50): L0Point2 is (20,
				// 5, 50).
				cameraPoints[i - 1] = Point("L" + l + "Point" + i, points, 100 * l + 10 * i, 5, 50);
				// L0Path2 runs from (0, 30, 10) to (20, 10, 40); its _revs twin ends at (0, 20,
				// 0), level 0's camera position.
				Path(paths, "L" + l + "Path" + i, new Vector3(100 * l, 30, 10), new Vector3(100 * l + 10 * i, 10, 40));
				Path(paths, "L" + l + "Path" + i + "_revs", new Vector3(100 * l, 30, 10), new Vector3(100 * l, 20, 0));
			}
			// Field names count levels from 1 where object names count from 0, so level 0 fills
			// L1Objectives, Level1Obj and the rest.
			string n = (l + 1).ToString();
			Wire(objectives, "L" + n + "Objectives", objs);
			Wire(objectives, "Level" + n + "Obj", objs);
			Wire(objectives, "Level" + n + "TextMesh", texts);
			// The cubes array goes to both the Matrial and the cube field, as objs goes to both
			// objective fields.
			Wire(objectives, "Level" + n + "Matrial", cubes);
			Wire(objectives, "Level" + n + "Mesh", meshes);
			Wire(objectives, "Level" + n + "cube", cubes);
			Wire(game, "L" + n + "SecondCameraPoint", cameraPoints);
		}
		ObjectiveAnimationController flight = Make("ObjectiveAnimation").AddComponent<ObjectiveAnimationController>();
		// The flight camera starts at (0, 50, 0), where Tower_revs ends, so a flight out and back
		// returns it to its start.
		flight.MainCamera = Point("FlightCamera", null, 0, 50, 0);
		flight.play_panel = Make("FlightPanel", false);
		Path(paths, "Tower", new Vector3(0, 50, 100), new Vector3(50, 50, 100));
		Path(paths, "Tower_revs", new Vector3(0, 50, 100), new Vector3(0, 50, 0));
	}
}
