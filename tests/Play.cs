using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game's scene as the example does, on fresh saved settings in a file of its own.
static class Play {
	// Nothing listens on the discard port, so posts fail at once.
	public const string NoApi = "http://127.0.0.1:9/GenericWebApi/api/v1/";

	static Play() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".txt"));
	}

	public static void Fresh() {
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
	}

	// A player who has seen the help screen and the update back-fills, with the given saved values.
	public static GameScene Start(string api = NoApi, params (string key, int value)[] saved) {
		Fresh();
		foreach (string flag in new[] { "DisplayInstructionOnce", "FirstAfterUpdate", "FirstAfterUpdateLadIssue" }) PlayerPrefs.SetInt(flag, 1);
		foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
		return new GameScene(api);
	}

	public static GameScene Level(int level, params (string key, int value)[] saved) {
		GameScene scene = Start(NoApi, saved.Append(("CurrentLevel", level)).ToArray());
		scene.Do("UILandingPlayTapped");
		return scene;
	}

	public static CrackerManager[] Crackers() {
		return UnityEngine.Object.FindObjectsOfType(typeof(CrackerManager)).Cast<CrackerManager>().ToArray();
	}

	// Waits up to a minute of game time for a cracker that fits, then taps it.
	public static CrackerManager TapFirst(GameScene scene, Func<CrackerManager, bool> fits) {
		for (int i = 0; i < 240; i++) {
			CrackerManager cracker = Crackers().FirstOrDefault(fits);
			if (cracker != null) {
				scene.Do("tap " + cracker.transform.position.x + " " + cracker.transform.position.y);
				return cracker;
			}
			scene.Do("wait 0.25");
		}
		throw new Exception("no such cracker came");
	}

	// Taps the crackers that the targets still need until every target is burst.
	public static void Win(GameScene scene) {
		GameManager g = GameManager.Instance;
		GUIManager gui = scene.Gui;
		while (g.BallonCount > 0)
			TapFirst(scene, c => c.TapFlag && (c.CrackerColorsForSelection == g.Targetballoon1 && gui.LastTargetedBalloon1 > 0
				|| c.CrackerColorsForSelection == g.Targetballoon2 && gui.LastTargetedBalloon2 > g.NoOfTargetballoon1
				|| c.CrackerColorsForSelection == g.Targetballoon3 && gui.LastTargetedBalloon3 > g.NoOfTargetballoon1 + g.NoOfTargetballoon2));
	}

	// The web API stand-in on a free port of this machine, with the given totals file content.
	public static WebApi Api(out string url, string totals = "{\"Anar\":0,\"Rocket\":0,\"Laxmi\":0,\"Sutli\":0,\"Lad\":0}") {
		string file = Path.GetTempFileName();
		File.WriteAllText(file, totals);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		WebApi api = new WebApi(port, file);
		Task.Run(api.Serve);
		url = "http://127.0.0.1:" + port + "/GenericWebApi/api/v1/";
		return api;
	}
}
