using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of the level table.
/// </summary>
public class Level {
	public int LevelNo, TimeLimit, NoOfTargettedBalloons1, NoOfTargettedBalloons2, NoOfTargettedBalloons3, TotalUnlockedRhymes;
	public CrackerColors TargettedBalloon1, TargettedBalloon2, TargettedBalloon3;
	public CrackerColors RandomBalloon1, RandomBalloon2, RandomBalloon3, RandomBalloon4, RandomBalloon5;
	public string AchievementIDAndroid;
}

/// <summary>
/// Holds the level table, read at start from Levels.csv beside the game (a header row of Level's field
/// names, then one row a level), the level selected for play and the Levels screen's stage pages.
/// </summary>
public class LevelManager : MonoBehaviour {
	private static LevelManager myInstance = null;
	public List<Level> levels = new List<Level>();
	public Level selectedLevel;
	public GameObject[] Stages;

	public static LevelManager Instance {
		get {
			if( myInstance == null ) {
				myInstance = FindObjectOfType(typeof(LevelManager)) as LevelManager;
			}
			return myInstance;
		}
	}

	// Awake, so the table is there before any Start reads it.
	void Awake () {
		try
		{
			string[] Rows = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Levels.csv"));
			string[] Header = Rows[0].Split(',');
			for(int i = 1; i < Rows.Length; i++)
			{
				string[] Cells = Rows[i].Split(',');
				Level level = new Level();
				for(int j = 0; j < Header.Length; j++)
				{
					System.Reflection.FieldInfo Field = typeof(Level).GetField(Header[j]);
					Field.SetValue(level, Field.FieldType.IsEnum ? System.Enum.Parse(Field.FieldType, Cells[j]) : System.Convert.ChangeType(Cells[j], Field.FieldType));
				}
				levels.Add(level);
			}
			LoadSelectedLevel();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Selects the level that SaveManager's current level names; 0 means level 1.
	/// </summary>
	public void LoadSelectedLevel()
	{
		try
		{
			int CurrentLevel = SaveManager.GetCurrentLevel();
			CurrentLevel = CurrentLevel == 0 ? 1 : CurrentLevel;
			selectedLevel = levels[CurrentLevel - 1];
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
}
