/// <summary>
/// The screen GUIManager shows, which the back key, the application pause and the ads read.
/// </summary>
public enum ScreenName {
	Landing, InGame, ArcadeInGame, ArcadeEnd, ArcadeResume, HelpScreen, LevelComplete, LevelFailed, Levels, ModeScreen, ResumeScreen, StatisticsScreen
}
