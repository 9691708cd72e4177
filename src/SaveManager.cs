using UnityEngine;

/// <summary>
/// The player's saved progress and settings, kept in PlayerPrefs. A firework's saved count is kept under
/// its plain name ("Anar", "Rocket", "Laxmi", "Sutli", "Lad").
/// </summary>
public static class SaveManager {

	public static int getCrackerCount(string Cracker){
		return PlayerPrefs.GetInt(Cracker);
	}

	// Adds a round's count to the saved total.
	public static void setCrackerCount(string Cracker, int Count){
		PlayerPrefs.SetInt(Cracker, getCrackerCount(Cracker) + Count);
	}

	public static int getLastPostedCount(string Cracker){
		return PlayerPrefs.GetInt("LastPosted" + Cracker);
	}

	public static void setLastPostedCount(string Cracker, int Count){
		PlayerPrefs.SetInt("LastPosted" + Cracker, Count);
	}

	public static int getLastPostedCountForGlobal(string Cracker){
		return PlayerPrefs.GetInt("Global" + Cracker);
	}

	public static void setLastPostedCountForGlobal(string Cracker, int Count){
		PlayerPrefs.SetInt("Global" + Cracker, Count);
	}

	public static int GetCurrentLevel(){
		return PlayerPrefs.GetInt("CurrentLevel");
	}

	// Moving on to a level past the unlocked one unlocks it.
	public static void SetCurrentLevel(int Level){
		PlayerPrefs.SetInt("CurrentLevel", Level);
		if(Level > GetCurrentUnlockedLevel())
			SetCurrentUnlockedLevel(Level);
	}

	// 0 means nothing is saved yet; the callers treat it as level 1.
	public static int GetCurrentUnlockedLevel(){
		return PlayerPrefs.GetInt("CurrentUnlockedLevel");
	}

	public static void SetCurrentUnlockedLevel(int Level){
		PlayerPrefs.SetInt("CurrentUnlockedLevel", Level);
	}

	public static int GetLevelStars(int Level){
		return PlayerPrefs.GetInt("LevelStars" + Level);
	}

	public static void SetLevelStars(int Level, int Stars){
		PlayerPrefs.SetInt("LevelStars" + Level, Stars);
	}

	// True means muted.
	public static bool GetSoundState(){
		return PlayerPrefs.GetInt("SoundState") == 1;
	}

	public static void SetSoundState(int State){
		PlayerPrefs.SetInt("SoundState", State);
	}

	public static bool GetDisplayInstructionOnce(){
		return PlayerPrefs.GetInt("DisplayInstructionOnce") == 1;
	}

	public static void SetDisplayInstructionOnce(){
		PlayerPrefs.SetInt("DisplayInstructionOnce", 1);
	}

	public static bool isFirstAfterUpdate(){
		return FirstTime("FirstAfterUpdate");
	}

	public static bool IsFirstAfterUpdateLadIssue(){
		return FirstTime("FirstAfterUpdateLadIssue");
	}

	// True the first time a flag is asked for, false from then on.
	static bool FirstTime(string Flag){
		if(PlayerPrefs.GetInt(Flag) == 1)
			return false;
		PlayerPrefs.SetInt(Flag, 1);
		return true;
	}
}
