// Stand-in for the achievements service: nothing is sent. It keeps the achievements the game unlocked.
using System.Collections.Generic;

public class LeaderboardManager {
	public static readonly LeaderboardManager Instance = new LeaderboardManager();
	public List<string> Unlocked = new List<string>();

	public void UnlockAchievement(string iOSID, string AndroidID) { Unlocked.Add(AndroidID); }
}
