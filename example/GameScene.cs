// The host's part, which the engine and the scene file would do: creates the scene's objects with their
// public fields filled (blank placeholders for art and sound), runs its frames, and turns typed commands
// into a player's button clicks, taps and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameScene {
	/// <summary>
	/// Each command ends with one Host.Step of this length, and wait passes Host.Run its seconds
	/// minus one Frame, so wait 1 runs 0.95 and then steps 0.05, adding up to 1.
	/// </summary>
	public const float Frame = 0.05f;
	/// <summary>
	/// Crackers are put on layer 8. Both input managers get UIMask 1 &lt;&lt; 5 = 32 and
	/// BalloonMask 1 &lt;&lt; 8 = 256, so the UI raycast never hits a cracker.
	/// </summary>
	const int UILayer = 5, CrackerLayer = 8;

	// Lengths of GUIManager's arrays; one not named stays empty.
	static readonly Dictionary<string, int> Sizes = new Dictionary<string, int> {
		["LevelSelection"] = 60, ["UnlockedLevel"] = 30, ["AudioVideoSprites"] = 4, ["BalloonsToBurst"] = 25, ["BalloonsImage"] = 9,
		["Penalty"] = 4, ["MuteUnmute"] = 2, ["Backgrounds"] = 3, ["ArcadeLife"] = 4, ["FacebookLoading"] = 2,
	};

	// Each screen and the fields that stand on it.
	static readonly string[] Layout = {
		"LandingScreen: UILandingSound FacebookLoading",
		"InGame: TimerText LevelNumber BalloonsImage Penalty",
		"LevelCompletion: LevelCompleted LevelCompletionLevelNo RhymesUnlocked BestScore Nextlvlbtn EnjoyText",
		"LevelFailure: LevelFailed",
		"ArcadeInGame: ArcadeTimerText ArcadeScr ArcadeLife",
		"ArcadeLevelFailure: ArcadeLvlCompletionScr ArcadeHighestScore GoodJobArcade",
		"ResumeScreen: TimerAfterResume PauseBg",
		"ArcadeResumeScreen: TimerAfterResumeArcade PauseBgArcade",
		"StatisticsUi: Lad Rocket Laxmi Anar Sutli GLad GRocket GLaxmi GAnar GSutli PollutionCount GPollutionCount",
		"FBMessage: FBStatus",
		"Levels: PreviousLevels NextLevels",
		"HelpScreen: HelpScreen1 HelpScreen2 HelpScreen_Back HelpScreen_Play",
		"Rhymes: AudioSection VideoSection AudioButton VideoButton",
	};

	// GameObjects shown when the scene opens; the others start hidden.
	static readonly string[] ShownAtStart = { "LandingScreen", "PauseBg", "PauseBgArcade", "HelpScreen1", "AudioSection", "Nextlvlbtn", "InGameBackground", "ArcadeGameBackground" };

	public GUIManager Gui;
	/// <summary>
	/// Lengths of the four recorder lists, taken at the start of each Do. State skips that many
	/// entries, so it shows only what the last command added. They are 0 before the first Do, so
	/// the first state shows everything recorded during construction.
	/// </summary>
	int heard, asked, logged, unlocked;

	/// <summary>
	/// Steps run in order. The GUIManager comes first. The manager prefabs are assigned before the
	/// reflection loop, which keeps fields already set. Layout needs every field filled, and one
	/// Frame is stepped before any command.
	/// </summary>
	public GameScene(string apiUrl) {
		Host.Reset();
		GameObject root = new GameObject("GUIManager");
		root.AddComponent<AudioSource>();
		Gui = root.AddComponent<GUIManager>();

		// Builds one prefab per CrackerColors value in enum order, 25 in all, so index v - 1 holds
		// value v.
		Transform[] crackers = Enum.GetValues(typeof(CrackerColors)).Cast<CrackerColors>().Select(c => Cracker(c.ToString(), c)).ToArray();
		GameManager level = Prefab<GameManager>("GameManager");
		level.PrefabOfBalloons = crackers;
		level.Player = Prefab<PlayerManager>("Player").transform;
		level.Player.gameObject.AddComponent<Rigidbody2D>();
		ArcadeGameMAnager arcade = Prefab<ArcadeGameMAnager>("ArcadeGameMAnager");
		// Arcade gets the same 25 prefabs plus a 26th. That one is coloured Anar_Red but tagged
		// Plastic, and State names it by the tag.
		arcade.PrefabOfBalloons = crackers.Append(Cracker("Plastic", CrackerColors.Anar_Red)).ToArray();
		arcade.PrefabOfBalloons.Last().tag = "Plastic";
		Gui.GameManagerObject = level.transform;
		Gui.ArcadeGameMAnagerObject = arcade.transform;

		// Fills only public fields whose type, or element type for arrays, derives from
		// UnityEngine.Object and that are still null. Other fields stay as the component left
		// them.
		foreach (FieldInfo f in typeof(GUIManager).GetFields()) {
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (!typeof(UnityEngine.Object).IsAssignableFrom(t) || f.GetValue(Gui) != null) continue;
			if (!f.FieldType.IsArray) {
				f.SetValue(Gui, Make(t, f.Name));
				continue;
			}
			Array items = Array.CreateInstance(t, Sizes.GetValueOrDefault(f.Name));
			// LevelSelection buttons are named "1" to "60" so Do can find a level by its number.
			// BalloonsToBurst element 0 is named Anar_Red, the enum's value 1. Other arrays get
			// the field name with a 1-based index, such as Penalty1 to Penalty4.
			for (int i = 0; i < items.Length; i++)
				items.SetValue(Make(t, f.Name == "LevelSelection" ? "" + (i + 1) : f.Name == "BalloonsToBurst" ? ((CrackerColors)(i + 1)).ToString() : f.Name + (i + 1)), i);
			f.SetValue(Gui, items);
		}
		foreach (string line in Layout) {
			// "InGame: TimerText LevelNumber" becomes InGame, TimerText, LevelNumber. Every object
			// of each listed field, each element of an array, is parented under the screen's
			// single object. Hiding a screen therefore hides them in the hierarchy, which State's
			// shown line reads.
			string[] names = line.Replace(":", "").Split(' ');
			foreach (string name in names.Skip(1))
				foreach (GameObject g in ObjectsOf(name)) g.transform.parent = ObjectsOf(names[0]).Single().transform;
		}
		Gui.UnlockSequence = Enumerable.Range(0, 30).ToArray();
		Gui.InGameBackground.AddComponent<SpriteRenderer>();
		Gui.ArcadeGameBackground.AddComponent<SpriteRenderer>();
		foreach (Image loading in Gui.FacebookLoading) loading.enabled = false;
		Gui.InpMgr.UIMask = Gui.ArcInpMgr.UIMask = 1 << UILayer;
		Gui.InpMgr.BalloonMask = Gui.ArcInpMgr.BalloonMask = 1 << CrackerLayer;
		// Only the level InputManager reads input when the scene opens.
		Gui.ArcInpMgr.enabled = false;

		// Two stage pages of 30 level buttons on the Levels screen; each button shows its stars.
		LevelManager levels = new GameObject("LevelManager").AddComponent<LevelManager>();
		// Index i / 30 puts buttons 1 to 30 on Stage1 and 31 to 60 on Stage2. Stage2 starts
		// inactive, so its buttons are left out of State's levels line.
		levels.Stages = new[] { new GameObject("Stage1"), new GameObject("Stage2") };
		levels.Stages[1].SetActive(false);
		// Sprites are named "0 stars" to "5 stars", so Rating's StarSprites[n] carries the name
		// State prints beside a level.
		Sprite[] stars = Enumerable.Range(0, 6).Select(n => new Sprite { name = n + " stars" }).ToArray();
		for (int i = 0; i < Gui.LevelSelection.Length; i++) {
			Button button = Gui.LevelSelection[i];
			// Every level starts locked, and Do refuses a locked level without stepping time.
			button.interactable = false;
			button.transform.parent = levels.Stages[i / 30].transform;
			Rating rating = button.gameObject.AddComponent<Rating>();
			rating.Stars = new GameObject("Stars").AddComponent<Image>();
			rating.Stars.transform.parent = button.transform;
			rating.StarSprites = stars;
		}
		foreach (GameObject stage in levels.Stages) stage.transform.parent = Gui.Levels.transform;

		new GameObject("GlobalDataManager").AddComponent<GlobalDataManager>().ApiUrl = apiUrl;
		Host.Step(Frame);
	}

	/// <summary>
	/// Runs one command and tells what it changed: a GUIManager button handler by name (a level button's
	/// with its level number), tap X Y, key escape, apppause on|off, wait SECONDS, or state.
	/// </summary>
	public string Do(string command) {
		// Extra spaces make no empty words. An empty command returns the full state without
		// advancing time, just as "state" does.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0] == "state") return string.Join("\n", State());
		heard = Gui.audio.played.Count;
		asked = InterstitialAdManager.Instance.Asked.Count;
		logged = GoogleAnalytics.instance.Screens.Count;
		unlocked = LeaderboardManager.Instance.Unlocked.Count;
		List<string> before = State();
		try {
			switch (words[0]) {
			// A missing word raises IndexOutOfRangeException and a non-number raises
			// FormatException. Both are caught below and answered as a bad command, with no frame
			// stepped.
			case "tap": Input.Tap(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0)); break;
			// Any key but escape is pressed as KeyCode.None.
			case "key": Input.Press(words[1] == "escape" ? KeyCode.Escape : KeyCode.None); break;
			case "apppause": Host.ApplicationPause(words[1] == "on"); break;
			case "wait": Host.Run(float.Parse(words[1]) - Frame, Frame); break;
			default:
				MethodInfo handler = typeof(GUIManager).GetMethod(words[0]);
				if (handler == null) return "unknown command: " + words[0];
				// With "UILevelTapped 7" this finds the button named "7". That button is made the
				// selected object before the handler runs. Words beyond the handler's parameter
				// count are ignored.
				Button button = Gui.LevelSelection.FirstOrDefault(b => words.Length > 1 && b.name == words[1]);
				if (button != null && !button.interactable) return "level " + words[1] + " is locked";
				if (button != null) EventSystem.current.SetSelectedGameObject(button.gameObject);
				// Each parameter takes the word after the name at its position, converted with
				// Convert.ChangeType. A missing word throws while the array is built, before
				// Invoke.
				handler.Invoke(Gui, handler.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray());
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			return "bad command: " + command;
		}
		Host.Step(Frame);
		// Except keeps only the lines absent before the command and drops repeats. An unchanged
		// cracker line vanishes, and two crackers at the same position give one line.
		return string.Join("\n", State().Except(before));
	}

	// What a player sees and hears: shown objects, texts, lives, targets, level buttons, crackers, and
	// the sounds, ads, analytics and achievements asked for by the last command.
	public List<string> State() {
		List<string> lines = new List<string> {
			"shown: " + Names(typeof(GUIManager).GetFields().Where(f => f.FieldType == typeof(GameObject)).SelectMany(f => ObjectsOf(f.Name)).Where(g => g.activeInHierarchy)),
			"ScreenState: " + Gui.ScreenState,
			"sound: " + (AudioListener.pause ? "off" : "on"),
		};
		foreach (FieldInfo f in typeof(GUIManager).GetFields().Where(f => f.FieldType == typeof(Text))) {
			Text text = (Text)f.GetValue(Gui);
			// A Text field is listed only when it is active in the hierarchy and not empty.
			if (text.gameObject.activeInHierarchy && text.text != "") lines.Add(f.Name + ": " + text.text);
		}
		if (Gui.InGame.activeSelf) lines.Add("lives: " + Gui.LifeCounter + ", targets left: " + Names(Gui.BalloonsImage.Where(i => i.enabled).Select(i => i.sprite)));
		if (Gui.ArcadeInGame.activeSelf) lines.Add("arcade lives: " + Gui.ArcadeLifeCounter + ", score: " + Gui.ArcadeScore);
		// Lists the unlocked buttons on the visible stage with their star sprite's name; a button
		// with no sprite shows "()".
		if (Gui.Levels.activeSelf) lines.Add("levels: " + string.Join(" ", Gui.LevelSelection.Where(b => b.interactable && b.gameObject.activeInHierarchy).Select(b => b.name + " (" + b.gameObject.GetComponent<Rating>().Stars.sprite?.name + ")")));
		foreach (CrackerManager c in UnityEngine.Object.FindObjectsOfType(typeof(CrackerManager)))
			lines.Add("cracker " + (c.tag == "Plastic" ? "Plastic" : c.CrackerColorsForSelection.ToString()) + " at " + c.transform.position + (c.CrossSign.activeSelf ? " crossed" : ""));
		lines.Add("sounds: " + string.Join(" ", Gui.audio.played.Skip(heard)));
		lines.Add("ads: " + string.Join(", ", InterstitialAdManager.Instance.Asked.Skip(asked)));
		lines.Add("analytics: " + string.Join(", ", GoogleAnalytics.instance.Screens.Skip(logged)));
		lines.Add("achievements: " + string.Join(", ", LeaderboardManager.Instance.Unlocked.Skip(unlocked)));
		// Drops lines with nothing after the colon, such as "sounds: " when no sound played since
		// the command began.
		return lines.Where(l => !l.EndsWith(": ")).ToList();
	}

	/// <summary>
	/// The field must be a public GUIManager field holding GameObjects or Components, alone or in
	/// an array. A component yields its own GameObject.
	/// </summary>
	IEnumerable<GameObject> ObjectsOf(string field) {
		object value = typeof(GUIManager).GetField(field).GetValue(Gui);
		return (value is Array items ? items.Cast<object>() : new[] { value }).Select(v => v as GameObject ?? ((Component)v).gameObject);
	}

	static string Names(IEnumerable<UnityEngine.Object> objects) {
		return string.Join(" ", objects.Select(o => o.name));
	}

	/// <summary>
	/// Sprites and AudioClips are bare named assets with no GameObject. A GameObject field is
	/// active only if listed in ShownAtStart. Buttons get an Image first. Any other component gets
	/// a new GameObject named after the field.
	/// </summary>
	static object Make(Type type, string name) {
		if (type == typeof(Sprite) || type == typeof(AudioClip)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject g = new GameObject(name);
		if (type == typeof(GameObject)) {
			g.SetActive(ShownAtStart.Contains(name));
			return g;
		}
		if (type == typeof(Button)) g.AddComponent<Image>();
		return g.AddComponent(type);
	}

	/// <summary>
	/// Returns the component, not its GameObject, so callers can set its fields straight away.
	/// </summary>
	static T Prefab<T>(string name) where T : Component {
		GameObject g = new GameObject(name);
		T component = g.AddComponent<T>();
		Host.MakePrefab(g);
		return component;
	}

	// A cracker rises from below the screen; CrossSign is its hidden child.
	static Transform Cracker(string name, CrackerColors colour) {
		GameObject g = new GameObject(name) { layer = CrackerLayer };
		// Starting at y = -6 and rising 2 units a second, a cracker reaches y = 6 after 6 seconds,
		// where CrackerManager destroys it. Its Start moves x to a random value between -4 and 4.
		g.transform.position = new Vector3(0, -6, 0);
		g.AddComponent<Collider2D>();
		g.AddComponent<Rigidbody2D>().velocity = new Vector2(0, 2);
		CrackerManager cracker = g.AddComponent<CrackerManager>();
		cracker.CrackerColorsForSelection = colour;
		// State adds "crossed" to a cracker's line while this child is active.
		cracker.CrossSign = new GameObject("CrossSign");
		cracker.CrossSign.SetActive(false);
		cracker.CrossSign.transform.parent = g.transform;
		Host.MakePrefab(g);
		return g.transform;
	}
}
