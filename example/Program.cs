// Starts the game: builds the scene, then plays typed commands, one a line, from the keyboard, a file or
// a pipe. The web API's address is the first argument or GAME_API.
using System;

public static class Program {
	public static void Main(string[] args) {
		string api = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_API") ?? "http://127.0.0.1:5080/GenericWebApi/api/v1/";
		FacebookManager.Instance.Posts = Environment.GetEnvironmentVariable("FACEBOOK_POST") == "posted";
		GameScene scene = new GameScene(api);
		Console.WriteLine(scene.Do("state"));
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
			Console.WriteLine("> " + line + "\n" + scene.Do(line));
	}
}
