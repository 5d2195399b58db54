// The start: a short host that does the engine's part for the game's scripts. It builds the
// scenes that the scripts look up (what the engine's scene files would hold), runs the stand-in
// engine's frame loop, and turns typed lines, one command a line on standard input, into a
// player's input. It ends at the end of input, or when the game quits.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

static class Host
{
	const float FrameTime = 0.02f;

	static void Main()
	{
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["NewMission"] = NewMission;
		Engine.scenes["Loading"] = () => Add<Loading>("Loading");
		Engine.scenes["Store"] = Store;
		Engine.scenes["UpgradeWeapon"] = () => { };
		Engine.scenes["Settings"] = () => { };
		for (int n = 1; n <= 11; n++)
		{
			int target = n == 4 ? 2 : n == 6 || n >= 9 ? 3 : 1;
			Engine.scenes["Level" + n] = () => Level(target);
		}

		GameObject services = new GameObject("Services");
		services.AddComponent<gameConfigs>();
		services.AddComponent<PlusButtonsAPIExample>();
		Object.DontDestroyOnLoad(services);
		Application.LoadLevel("Menu");
		Step();

		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot do that: " + e.Message);
			}
		}
	}

	/// <summary>One frame; a frame that loads a scene is followed by another, so that the new scene starts.</summary>
	static void Step()
	{
		while (Engine.Step(FrameTime)) { }
	}

	static void Run(string[] words)
	{
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "click":
				if (words.Length == 3)
				{
					Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				}
				else
				{
					Rect r = Named(words[1], false).GetComponent<GUITexture>().GetScreenRect();
					Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
				}
				Input.mouseDown = true;
				Step();
				Input.mouseUp = true;
				Step();
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(words[1]);
				Step();
				break;
			case "wait":
				for (int i = 0; i < Math.Round(float.Parse(words[1]) / FrameTime); i++) Step();
				break;
			case "load":
				Application.LoadLevel(words[1]);
				Step();
				break;
			case "kill":
				Named("GameManager", true).GetComponent<GameManager>().HeadshotBonus += words.Length > 1 ? int.Parse(words[1]) : 0;
				GameManager.TargetFinished++;
				break;
			case "send":
				Named(words[1], true).SendMessage(words[2]);
				break;
			case "call":
				typeof(GameManager).Assembly.GetType(words[1], true).GetMethod(words[2]).Invoke(null, null);
				break;
			case "pref":
				if (words.Length > 2) PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>The scene's object of that name: the active ones, or all of them.</summary>
	static GameObject Named(string name, bool active)
	{
		GameObject found = Engine.objects.FirstOrDefault(o => o.name == name && (o.activeInHierarchy || !active));
		if (found == null) throw new ArgumentException("no object " + name);
		return found;
	}

	/// <summary>The screen: each active object with its text, texture and screen rect, and its renderer.</summary>
	static void Show()
	{
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			string line = o.name;
			GUIText text = o.GetComponent<GUIText>();
			GUITexture texture = o.GetComponent<GUITexture>();
			Renderer renderer = o.GetComponent<Renderer>();
			if (text != null) line += " text \"" + text.text?.Replace("\n", "\\n") + "\"";
			if (texture != null)
			{
				Rect r = texture.GetScreenRect();
				line += $" texture {texture.texture?.name} rect ({r.x:0.#}, {r.y:0.#}, {r.width:0.#}, {r.height:0.#})" + (texture.enabled ? "" : " disabled");
			}
			if (renderer != null) line += renderer.enabled ? " renderer on" : " renderer off";
			Console.WriteLine(line);
		}
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>A GUITexture at (x, y), a fraction of the screen from its bottom left, with a blank texture named after it.</summary>
	static GUITexture Button(string name, float x, float y, Transform parent = null)
	{
		GUITexture button = Add<GUITexture>(name);
		button.transform.position = new Vector3(x, y, 0);
		button.transform.parent = parent;
		button.texture = new Texture { name = name };
		return button;
	}

	static void Menu()
	{
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.Title = Button("Title", 0.2f, 0.6f);
		menu.MenuStrip = Button("MenuStrip", 0, 0);
		menu.Settings = Button("Settings", 0, 0);
		menu.mGames = Button("mGames", 0.25f, 0);
		menu.Store = Button("Store", 0.5f, 0);
		menu.Play = Button("Play", 0.75f, 0);
		menu.Achievement = Button("Achievement", 0.9f, 0.9f);
		menu.LBoard = Button("LBoard", 0.94f, 0.9f);
		menu.sure = Add<ExitPage>("sure").gameObject;
		menu.sure.SetActive(false);
		Add<GSConfig>("GSConfig");
	}

	static void NewMission()
	{
		NewMission mission = Add<NewMission>("NewMission");
		mission.BG = Button("BG", 0, 0);
		mission.Back = Button("Back", 0, 0);
		mission.Level = new GUITexture[11];
		for (int i = 0; i < 11; i++) mission.Level[i] = Button("Level" + (i + 1), 0.1f + i * 0.07f, 0.5f);
		mission.Locked = new Texture { name = "Locked" };
		mission.Unlocked = new Texture { name = "Unlocked" };
		mission.Selected = new Texture { name = "Selected" };
	}

	static void Store()
	{
		JStore store = Add<JStore>("JStore");
		for (int i = 0; i < 6; i++)
		{
			// JStore doesn't size its buttons: their size is set here, as in the Inspector.
			GUITexture button = Button("btn" + (i + 1), 0.1f + i % 3 * 0.3f, i < 3 ? 0.55f : 0.2f);
			button.pixelInset = new Rect(0, 0, 300, 150);
			typeof(JStore).GetField(button.gameObject.name).SetValue(store, button);
		}
	}

	static void Level(int target)
	{
		GameManager manager = Add<GameManager>("GameManager");
		manager.LevelTarget = target;
		manager.Player = new GameObject("Player");
		Add<Renderer>("PlayerModel").transform.parent = manager.Player.transform;
		Add<AS_ActionCamera>("AS_ActionCamera");
		Button("TaskBG", 0, 0);
		Button("TargetPic", 0.7f, 0.5f);
		Button("StartGame", 0.3f, 0);
		Button("Shoot", 0.85f, 0.3f);
		Button("PauseBtn", 0.95f, 0.92f);
		Button("ZoomBG", 0.02f, 0.3f);
		Button("ZoomSlider", 0.02f, 0.3f);
		Button("MC-Next", 0, 0.14f);
		Button("MF-Retry", 0.45f, 0.14f);
		Button("mGamesFinal", 0, 0.28f);
		Button("HomeFinal", 0.33f, 0.28f);
		Button("UpgradeFinal", 0.66f, 0.28f);
		foreach (string name in new[] { "TaskTitle", "TaskText", "MFMsg", "RewardMoney", "RewardBonus", "TotalBonus" }) Add<GUIText>(name);
		manager.LevelCompledScreen = Button("LevelCompledScreen", 0, 0);
		manager.LevelFailedScreen = Button("LevelFailedScreen", 0, 0);
		PauseScreen pause = Add<PauseScreen>("PauseScreen");
		pause.PauseBG = Button("PauseBG", 0.04f, 0.4f, pause.transform);
		pause.PHome = Button("PHome", 0.05f, 0.43f, pause.transform);
		pause.PSound = Button("PSound", 0.2f, 0.43f, pause.transform);
		pause.PRestart = Button("PRestart", 0.35f, 0.43f, pause.transform);
		pause.PmGames = Button("PmGames", 0.5f, 0.43f, pause.transform);
		pause.PClose = Button("PClose", 0.9f, 0.86f, pause.transform);
	}
}
