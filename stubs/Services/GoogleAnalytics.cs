// Stand-in for the analytics service: nothing is sent. It keeps the screens the game logged.
using System.Collections.Generic;

public class GoogleAnalytics {
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();
	public List<string> Screens = new List<string>();

	public void LogScreen(string title) { Screens.Add(title); }
}
