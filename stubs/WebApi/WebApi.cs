// Stand-in for the game's web API, not the real service: it keeps the shared totals in a file and
// answers CBGetData and CBUpdateData on 127.0.0.1 as the game reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

/// <summary>
/// Keeps a total per name, loaded from the file or zeroed. CBGetData returns the totals as a
/// one-element JSON array. CBUpdateData adds the parsed gains, saves the file and returns the new
/// totals, and any other path gets 404.
/// </summary>
public class WebApi {
	const string Path = "/GenericWebApi/api/v1/";
	static readonly string[] Names = { "Anar", "Rocket", "Laxmi", "Sutli", "Lad" };
	readonly HttpListener listener = new HttpListener();
	readonly string file;
	readonly Dictionary<string, long> totals;

	public static void Main(string[] args) {
		WebApi api = new WebApi(int.Parse(args[0]), args[1]);
		Console.WriteLine("web API on http://127.0.0.1:" + args[0] + Path);
		api.Serve();
	}

	public WebApi(int port, string file) {
		this.file = file;
		totals = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, long>>(File.ReadAllText(file)) : Names.ToDictionary(n => n, n => 0L);
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
	}

	// Answers requests until Stop.
	public void Serve() {
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = listener.GetContext();
			} catch (HttpListenerException) {
				return;
			}
			int status = Answer(context.Request);
			byte[] body = Encoding.UTF8.GetBytes(status == 200 ? "[" + JsonSerializer.Serialize(totals) + "]" : "");
			context.Response.StatusCode = status;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	public void Stop() { listener.Close(); }

	// CBUpdateData adds each Parameters[i]=@NameValue~~N to the totals; a malformed one changes nothing.
	int Answer(HttpListenerRequest request) {
		if (request.Url.AbsolutePath == Path + "CBGetData") return 200;
		if (request.Url.AbsolutePath != Path + "CBUpdateData") return 404;
		Dictionary<string, long> gains = new Dictionary<string, long>();
		foreach (string key in request.QueryString.AllKeys) {
			Match m = Regex.Match(request.QueryString[key] ?? "", "^@(" + string.Join("|", Names) + ")Value~~(-?\\d{1,9})$");
			if (key == null || !Regex.IsMatch(key, "^Parameters\\[\\d+\\]$") || !m.Success) return 400;
			gains[m.Groups[1].Value] = long.Parse(m.Groups[2].Value);
		}
		if (gains.Count == 0) return 400;
		foreach (KeyValuePair<string, long> gain in gains) totals[gain.Key] += gain.Value;
		File.WriteAllText(file, JsonSerializer.Serialize(totals));
		return 200;
	}
}
