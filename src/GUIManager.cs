/*
 * Drives every menu and in-game UI screen of a Unity game. Button handlers switch screen
 * GameObjects on and off with SetActive, play a click, and set ScreenState, which
 * OnApplicationPause and InterstitialAdShow read later. Starting a level copies the selected
 * level's data from LevelManager into GameManager and lays out the target balloon icons. Arcade
 * mode instead instantiates its own manager and resets its lives. Statistics handlers read
 * per-cracker counts from SaveManager and show a pollution figure derived from them. Most handlers
 * wrap their body in try/catch and only print the exception, so one failing step silently skips
 * the rest of that handler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;


public class GUIManager : MonoBehaviour {

	/// <summary>
	/// Counts how many GUIManager components have run Start; only the first one to start registers
	/// itself as myInstance there.
	/// </summary>
	private static int instances;
	private static GUIManager myInstance = null;

	/// <summary>
	/// Returns the cached instance, or searches the scene with FindObjectOfType when nothing is
	/// cached yet, which also covers access before Start. If no GUIManager exists the result is
	/// null and the search repeats on the next access.
	/// </summary>
	public static GUIManager Instance{
		get{
			if(myInstance == null){
				myInstance = FindObjectOfType(typeof(GUIManager)) as GUIManager;
			}
			return myInstance;
		}
	}

	public GameObject LandingScreen, InGame, ArcadeInGame, LevelCompletion, ArcadeLevelFailure, LevelFailure, Rhymes, AudioSection, ArcadeScreen, VideoSection;
	public Button UILandingSound;
	public GameObject HelpScreen, ModeScreen, Nextlvlbtn, EnjoyText;
	public Text ArcadeTimerText, TimerText, LevelNumber, LevelFailed,  LevelCompleted, RhymesUnlocked;
	/// <summary>
	/// LevelSelection is indexed by level number minus one. UnlockSequence maps each position in a
	/// cycle of 30 to an index into UnlockedLevel.
	/// </summary>
	public Button[] LevelSelection, LevelStarRating;
	public Sprite[] UnlockedLevel;
	public int[] UnlockSequence;

	public Button HelpScreen_Back, HelpScreen_Play;
	public Button AudioButton, VideoButton;
	public Sprite[] AudioVideoSprites;
	public Sprite[] BalloonsToBurst;
	/// <summary>
	/// BalloonsImage slots are filled contiguously for targets 1, 2 and 3 in SetLevelDetails.
	/// Penalty needs at least four entries because LifeCounter starts at 4.
	/// </summary>
	public Image[] BalloonsImage, Penalty;
	/// <summary>
	/// Index 0 is shown while sound plays and index 1 while the AudioListener is paused.
	/// </summary>
	public Sprite[] MuteUnmute;
	public GameObject Levels, ResumeScreen, ArcadeResumeScreen;
	public Transform GameManagerObject, ArcadeGameMAnagerObject;
	public GameObject particle;
	public AudioClip audio1, audio2, audio3, audio4, audio5, audioWin, audioloose;//clips for automatic burst sound
	//sling mode variables
	public bool isSlingMode = false;
	public bool Mute = false;
	public bool Paused= false;
	/// <summary>
	/// Read by OnApplicationPause to decide whether to pause gameplay, and by InterstitialAdShow to
	/// decide whether an ad is shown.
	/// </summary>
	public ScreenName ScreenState;
	/// <summary>
	/// Each LastTargetedBalloon field ends SetLevelDetails holding the index one past the last icon
	/// slot of its target group.
	/// </summary>
	public int LifeCounter=4,LastTargetedBalloon1, LastTargetedBalloon2, LastTargetedBalloon3;

	int lastAnar,lastLad,lastLaxmi,lastSutli,lastRocket;


	public int ArcadeScore;


	/// <summary>
	/// Zeroed together by ResetLocalCount.
	/// </summary>
	public int  RocketCnt, LadCnt, LaxmiCnt, AnarCnt, SutliCnt;
	public Text Lad, Rocket, Laxmi, Anar, Sutli, GLad, GRocket, GLaxmi, GAnar, GSutli, PollutionCount, GPollutionCount;
	public GameObject StatisticsUi;

	public Image[] ArcadeLife;
	/// <summary>
	/// Reset to 4 by SetLevelDetailsArcade, which enables that many ArcadeLife images, so
	/// ArcadeLife needs at least four entries.
	/// </summary>
	public int ArcadeLifeCounter;
	public Text ArcadeScr, ArcadeLvlCompletionScr, ArcadeHighestScore;

	public GameObject FBMessage;
	public Text FBStatus;
	public Image[] FacebookLoading;

	/// <summary>
	/// Raises the saved unlocked level only when it is exactly 30; any other value is left
	/// unchanged.
	/// </summary>
	public void Unlock31If30(){
		int CurrentUnlockedLevel = SaveManager.GetCurrentUnlockedLevel ();
		if (CurrentUnlockedLevel == 30) {
			SaveManager.SetCurrentUnlockedLevel (31);
		}
	}

	/// <summary>
	/// Shows the first loading image before starting the Facebook login and feed post.
	/// showHideFacebookMessage later hides both loading images when a result is reported.
	/// </summary>
	public void UIFacebookTapped(){
		
		try{
			audio.PlayOneShot (audio2);
			FacebookLoading[0].enabled = true;
			FacebookManager.Instance.LoginAndPostFeed();
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Starts the coroutine on this component, so the banner stops early if this GameObject is
	/// disabled or destroyed.
	/// </summary>
	public void ShowFacebookMessage(bool Status){
		try{
			StartCoroutine(showHideFacebookMessage(Status));
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Sets the status text from the result, shows the banner, hides both loading images, waits two
	/// seconds and hides the banner. The final SetActive sits outside the try, so an error there
	/// ends the coroutine without the printed message.
	/// </summary>
	private IEnumerator showHideFacebookMessage(bool Status){
		try{
			if(Status){
				FBStatus.text = "Photo Posted on Facebook";
			}
			else{
				FBStatus.text = "Failed to Post on Facebook";
			}
		FBMessage.SetActive(true);
		FacebookLoading[0].gameObject.SetActive(false);
		FacebookLoading[1].gameObject.SetActive(false);
		
		}
		catch(Exception e){
			
			print (e.ToString());
		}
		yield return new WaitForSeconds(2f);
		FBMessage.SetActive(false);
		
	}

	public GameObject HelpScreen1, HelpScreen2;
	/// <summary>
	/// Returns the two-page help to its first page. UIHelpScreenShow calls this so the help screen
	/// always opens on page one.
	/// </summary>
	public void UIHelpPreviousTapped(){
		try{
			audio.PlayOneShot(audio2);
			HelpScreen1.SetActive(true);
			HelpScreen2.SetActive(false);
				
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	public void UIHelpNextTapped(){
		try{
			audio.PlayOneShot(audio2);
			HelpScreen1.SetActive(false);
			HelpScreen2.SetActive(true);	
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Exactly one of these two input managers is enabled at a time: the handlers that enter arcade
	/// mode enable ArcInpMgr, and every path back to normal play or landing enables InpMgr.
	/// </summary>
	public InputManager InpMgr;
	public ArcadeInputManager ArcInpMgr;
	public int TotalLevels;
	public Text LevelCompletionLevelNo, BestScore;
	public Button PreviousLevels, NextLevels;
	public Text TimerAfterResume, TimerAfterResumeArcade;
	public GameObject PauseBg, PauseBgArcade;
	public Text GoodJobArcade;
	public Sprite[] Backgrounds;
	public GameObject InGameBackground, ArcadeGameBackground, FireWorksInGame, NewYearImageInGAme, FireWorksArcade, NewYearImageArcade;
	private static System.Collections.Generic.Dictionary<string, int> globalCounts;
	/// <summary>
	/// Finds the first active stage that is not the last, hides it and shows the next one. Next is
	/// hidden once the new stage is the last one. The break is needed because otherwise the newly
	/// activated stage i+1 would be seen as active on the next iteration and advance again. With 3
	/// stages and stage 1 active: i=1 switches to stage 2, and since 2 equals Length-1, Next is
	/// hidden. If the loop reaches the last index without switching, Next is hidden and Previous
	/// shown.
	/// </summary>
	public void UILevelsNextStageTapped(){
		try{
			audio.PlayOneShot(audio2);
			for(int i=0;i<LevelManager.Instance.Stages.Length;i++){
				if(LevelManager.Instance.Stages[i].activeInHierarchy && i !=  LevelManager.Instance.Stages.Length -1){
					PreviousLevels.enabled = true;
					PreviousLevels.image.enabled =true;
					LevelManager.Instance.Stages[i].SetActive(false);
					LevelManager.Instance.Stages[i+1].SetActive(true);
					if((i+1) ==  LevelManager.Instance.Stages.Length -1){
						NextLevels.enabled = false;
						NextLevels.image.enabled =false;
						PreviousLevels.enabled = true;
						PreviousLevels.image.enabled =true;
					}
					break;
				}
				else if(i ==  LevelManager.Instance.Stages.Length -1){
					NextLevels.enabled = false;
					NextLevels.image.enabled =false;
					PreviousLevels.enabled = true;
					PreviousLevels.image.enabled =true;
				}
			}
			
			
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Mirror of UILevelsNextStageTapped, moving to stage i-1. When the new stage is 0, Previous is
	/// hidden. The break stops the loop after one switch.
	/// </summary>
	public void UILevelsPreviousStageTapped(){
		try{
			audio.PlayOneShot(audio2);
			for(int i=0;i<LevelManager.Instance.Stages.Length;i++){
				if(LevelManager.Instance.Stages[i].activeInHierarchy && i !=  0){
					NextLevels.enabled = true;
					NextLevels.image.enabled =true;
					LevelManager.Instance.Stages[i].SetActive(false);
					LevelManager.Instance.Stages[i-1].SetActive(true);
					if((i-1) ==  0){
						NextLevels.enabled = true;
						NextLevels.image.enabled =true;
						PreviousLevels.enabled = false;
						PreviousLevels.image.enabled =false;
					}
					break;
				}
				else if(i ==  0){
					NextLevels.enabled = true;
					NextLevels.image.enabled =true;
					PreviousLevels.enabled = false;
					PreviousLevels.image.enabled =false;
				}
			}
		
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}


	/// <summary>
	/// Starts the ad coroutine and then sets ScreenState. The coroutine reads the state only after
	/// its half-second wait, so the value set here is the one it sees unless something changes it
	/// meanwhile.
	/// </summary>
	public void UIStatisticsBackTapped(){
		try{
			audio.PlayOneShot (audio2);
			StartCoroutine(InterstitialAdShow());
			ScreenState = ScreenName.Landing;
			StatisticsUi.SetActive(false);
			LandingScreen.SetActive(true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	public void BackOnModeTapped() {
		try{
			audio.PlayOneShot (audio2);
			ScreenState = ScreenName.Landing;
			Instance.ModeScreen.SetActive(false);
			Instance.LandingScreen.SetActive(true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Loads the five saved local counts into their labels and then parses those label texts back
	/// to compute the total. Pollution is 2% of the total rounded by Convert.ToInt32, which rounds
	/// halves to even: 125 gives 2.5, shown as 2, and 175 gives 3.5, shown as 4. A label that fails
	/// to parse throws and skips the screen switch below.
	/// </summary>
	public void StatisticsOnClick(){
		try{
			audio.PlayOneShot (audio2);
			ScreenState = ScreenName.StatisticsScreen;
			Lad.text = SaveManager.getCrackerCount("Lad").ToString();
			Rocket.text = SaveManager.getCrackerCount("Rocket").ToString();
			Laxmi.text = SaveManager.getCrackerCount("Laxmi").ToString();
			Anar.text = SaveManager.getCrackerCount("Anar").ToString();
			Sutli.text = SaveManager.getCrackerCount("Sutli").ToString();
			PollutionCount.text = (Convert.ToInt32((0.02 * (int.Parse(Lad.text) + int.Parse(Rocket.text) + int.Parse(Laxmi.text) + int.Parse(Anar.text) + int.Parse(Sutli.text) )))).ToString(); 
			// Requests the global data first, then fills the global labels from whatever
			// last-posted values SaveManager holds at this moment.
			GlobalDataManager.Instance.GetCrackersData();
			getGlobalData();
			LandingScreen.SetActive(false);
			StatisticsUi.SetActive(true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Same pollution calculation as StatisticsOnClick, but over the last-posted global counts.
	/// </summary>
	public void getGlobalData(){
		try{
			GLad.text = SaveManager.getLastPostedCountForGlobal("Lad").ToString();
			GRocket.text = SaveManager.getLastPostedCountForGlobal("Rocket").ToString();
			GLaxmi.text = SaveManager.getLastPostedCountForGlobal("Laxmi").ToString();
			GAnar.text = SaveManager.getLastPostedCountForGlobal("Anar").ToString();
			GSutli.text = SaveManager.getLastPostedCountForGlobal("Sutli").ToString();
			GPollutionCount.text = (Convert.ToInt32((0.02 * (int.Parse(GLad.text) + int.Parse(GRocket.text) + int.Parse(GLaxmi.text) + int.Parse(GAnar.text) + int.Parse(GSutli.text))))).ToString(); 
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Clears the counters on Instance, which is this component only when it was the first one
	/// registered.
	/// </summary>
	public void ResetLocalCount(){
		try{
			Instance.LadCnt = 0;
			Instance.AnarCnt = 0;
			Instance.LaxmiCnt = 0;
			Instance.RocketCnt = 0;
			Instance.SutliCnt = 0;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}


	/// <summary>
	/// Unity calls this when the app loses focus and again when it returns. The flag is not read,
	/// so during play either transition pauses the game. On other screens it reapplies the saved
	/// mute state.
	/// </summary>
	void OnApplicationPause(bool isInteruppted){
		try{
			if (ScreenState == ScreenName.InGame){
				UIInGamePauseTapped();
			}
			else if (ScreenState == ScreenName.ArcadeInGame){
				UIInGamePauseTappedArcade();
			}
			else{
				LoadSoundSettings();
			}

		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// A saved sound state of true means muted: it pauses every AudioSource through
	/// AudioListener.pause and shows MuteUnmute[1].
	/// </summary>
	public void LoadSoundSettings(){
		try{

			if (SaveManager.GetSoundState () == true) {
				UILandingSound.image.sprite = MuteUnmute [1];
				AudioListener.pause = true;
			} else {
				UILandingSound.image.sprite = MuteUnmute [0];
				AudioListener.pause = false;
			}
		}
		catch(Exception e){
			
			print (e.ToString());
		}

	}

	/// <summary>
	/// Recomputes the Lad count as the integer average of the other four counts. For example,
	/// 10+20+30+41=101, and 101/4 gives 25. It writes the result to the PlayerPrefs key "Lad" and
	/// to the last-posted count, then saves PlayerPrefs.
	/// </summary>
	public void ChangeLadCount(){
		try{
			int laxmiCount = SaveManager.getCrackerCount("Laxmi");
			int rocketCount = SaveManager.getCrackerCount("Rocket");
			int anarCount = SaveManager.getCrackerCount("Anar");
			int sutliCount = SaveManager.getCrackerCount("Sutli");

			int ladCount = (laxmiCount + rocketCount + anarCount + sutliCount) / 4;

			PlayerPrefs.SetInt("Lad", ladCount);
			SaveManager.setLastPostedCount("Lad", ladCount);

			PlayerPrefs.Save();
		}
		catch(Exception e){
			
			print (e.ToString());
		}

	}

	//On Starting set no. of instances and declare first instance
	void Start () {
		try {
			// A second GUIManager only logs a warning and does not replace the cached instance.
			instances++;
			if (instances > 1) {
				Debug.Log ("Warning: There are more than one GUIManager at the level");
			} else {
				myInstance = this;
			}

			// On the first run after an update, rebuilds the statistics from the level data if the
			// player has progressed beyond level 1. A stored 0 is treated as level 1.
			if (SaveManager.isFirstAfterUpdate ()) {
				int CurrentUnlockedLevel = SaveManager.GetCurrentUnlockedLevel ();
				CurrentUnlockedLevel = CurrentUnlockedLevel == 0 ? 1 : CurrentUnlockedLevel;
				if (CurrentUnlockedLevel > 1) {
					Instance.SetCountForStatistics ();
				}
			}

			LoadSoundSettings ();

			// Runs after the statistics rebuild, so the Lad count written there is replaced by the
			// four-count average.
			if (SaveManager.IsFirstAfterUpdateLadIssue ()) {
				ChangeLadCount ();
			}
		}catch (System.Exception e) {
			print (e.ToString());
		}
	}
	//to initialize counters with all level scores
	public void SetCountForStatistics() {
		// For each unlocked level index from 0 to n-1, maps each of the three target balloon
		// colours to its cracker kind and passes that slot's balloon count to setCrackerCount.
		// Colours outside the listed cases are skipped. LevelManager.levels must hold at least n
		// entries; otherwise the index error stops the loop and PostCrackersData is never called.
		try {
			int CurrentUnlockedLevel = SaveManager.GetCurrentUnlockedLevel ();
			CurrentUnlockedLevel = CurrentUnlockedLevel == 0 ? 1 : CurrentUnlockedLevel;
			for (int i = 0; i < CurrentUnlockedLevel; i++) {
				switch (LevelManager.Instance.levels [i].TargettedBalloon1) {
				case CrackerColors.Anar_Red:
				case CrackerColors.Anar_Blue:
				case CrackerColors.Anar_Green:
				case CrackerColors.Anar_SkyBlue:
				case CrackerColors.Anar_Orange:
					SaveManager.setCrackerCount ("Anar", LevelManager.Instance.levels [i].NoOfTargettedBalloons1);
					break;
				case CrackerColors.Lad_Red:
				case CrackerColors.Lad_Blue:
				case CrackerColors.Lad_Green:
				case CrackerColors.Lad_SkuBlue:
				case CrackerColors.Lad_Orange:
					SaveManager.setCrackerCount ("Lad", LevelManager.Instance.levels [i].NoOfTargettedBalloons1);
					break;
				case CrackerColors.Laxmi_Red:
				case CrackerColors.Laxmi_Blue:
				case CrackerColors.Laxmi_Gren:
				case CrackerColors.Laxmi_SkyBlue:
				case CrackerColors.Laxmi_Orange:
					SaveManager.setCrackerCount ("Laxmi", LevelManager.Instance.levels [i].NoOfTargettedBalloons1);
					break;
				case CrackerColors.Rocket_Red:
				case CrackerColors.Rocket_Blue:
				case CrackerColors.Rocket_Green:
				case CrackerColors.Rocktet_SkuBlue:
				case CrackerColors.Rocket_Orange:
					SaveManager.setCrackerCount ("Rocket", LevelManager.Instance.levels [i].NoOfTargettedBalloons1);
					break;
				case CrackerColors.Sutli_Red:
				case CrackerColors.Sutli_Blue:
				case CrackerColors.Sutli_Green:
				case CrackerColors.Sutli_SkyBlue:
				case CrackerColors.Sutli_Orange:
					SaveManager.setCrackerCount ("Sutli", LevelManager.Instance.levels [i].NoOfTargettedBalloons1);
					break;
				}

				switch (LevelManager.Instance.levels [i].TargettedBalloon2) {
				case CrackerColors.Anar_Red:
				case CrackerColors.Anar_Blue:
				case CrackerColors.Anar_Green:
				case CrackerColors.Anar_SkyBlue:
				case CrackerColors.Anar_Orange:
					SaveManager.setCrackerCount ("Anar", LevelManager.Instance.levels [i].NoOfTargettedBalloons2);
					break;
				case CrackerColors.Lad_Red:
				case CrackerColors.Lad_Blue:
				case CrackerColors.Lad_Green:
				case CrackerColors.Lad_SkuBlue:
				case CrackerColors.Lad_Orange:
					SaveManager.setCrackerCount ("Lad", LevelManager.Instance.levels [i].NoOfTargettedBalloons2);
					break;
				case CrackerColors.Laxmi_Red:
				case CrackerColors.Laxmi_Blue:
				case CrackerColors.Laxmi_Gren:
				case CrackerColors.Laxmi_SkyBlue:
				case CrackerColors.Laxmi_Orange:
					SaveManager.setCrackerCount ("Laxmi", LevelManager.Instance.levels [i].NoOfTargettedBalloons2);
					break;
				case CrackerColors.Rocket_Red:
				case CrackerColors.Rocket_Blue:
				case CrackerColors.Rocket_Green:
				case CrackerColors.Rocktet_SkuBlue:
				case CrackerColors.Rocket_Orange:
					SaveManager.setCrackerCount ("Rocket", LevelManager.Instance.levels [i].NoOfTargettedBalloons2);
					break;
				case CrackerColors.Sutli_Red:
				case CrackerColors.Sutli_Blue:
				case CrackerColors.Sutli_Green:
				case CrackerColors.Sutli_SkyBlue:
				case CrackerColors.Sutli_Orange:
					SaveManager.setCrackerCount ("Sutli", LevelManager.Instance.levels [i].NoOfTargettedBalloons2);
					break;
				}

				switch (LevelManager.Instance.levels [i].TargettedBalloon3) {
				case CrackerColors.Anar_Red:
				case CrackerColors.Anar_Blue:
				case CrackerColors.Anar_Green:
				case CrackerColors.Anar_SkyBlue:
				case CrackerColors.Anar_Orange:
					SaveManager.setCrackerCount ("Anar", LevelManager.Instance.levels [i].NoOfTargettedBalloons3);
					break;
				case CrackerColors.Lad_Red:
				case CrackerColors.Lad_Blue:
				case CrackerColors.Lad_Green:
				case CrackerColors.Lad_SkuBlue:
				case CrackerColors.Lad_Orange:
					SaveManager.setCrackerCount ("Lad", LevelManager.Instance.levels [i].NoOfTargettedBalloons3);
					break;
				case CrackerColors.Laxmi_Red:
				case CrackerColors.Laxmi_Blue:
				case CrackerColors.Laxmi_Gren:
				case CrackerColors.Laxmi_SkyBlue:
				case CrackerColors.Laxmi_Orange:
					SaveManager.setCrackerCount ("Laxmi", LevelManager.Instance.levels [i].NoOfTargettedBalloons3);
					break;
				case CrackerColors.Rocket_Red:
				case CrackerColors.Rocket_Blue:
				case CrackerColors.Rocket_Green:
				case CrackerColors.Rocktet_SkuBlue:
				case CrackerColors.Rocket_Orange:
					SaveManager.setCrackerCount ("Rocket", LevelManager.Instance.levels [i].NoOfTargettedBalloons3);
					break;
				case CrackerColors.Sutli_Red:
				case CrackerColors.Sutli_Blue:
				case CrackerColors.Sutli_Green:
				case CrackerColors.Sutli_SkyBlue:
				case CrackerColors.Sutli_Orange:
					SaveManager.setCrackerCount ("Sutli", LevelManager.Instance.levels [i].NoOfTargettedBalloons3);
					break;
				}
			}
			// Posts only after every unlocked level has been processed.
			GlobalDataManager.Instance.PostCrackersData();
		}
		catch(Exception e){
		
		print (e.ToString());
		}
	}


	//Pass the button name through "button" parameter to achive play sound respective to the button on pressed state
	
	public void ButtonDown(Transform button)
	{
		try{
			switch(button.name)
			{
			case "Button1":
				break;
			case "Button2":
				break;
			}
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Sets the help buttons to their Back layout, resets shared landing state through
	/// UILandingScreenShow, prepares an interstitial and hides the banner before creating the
	/// arcade manager object. ScreenState is set to Landing by UILandingScreenShow and only
	/// overwritten with ArcadeInGame just before StartGame, so this order decides the final state.
	/// </summary>
	public void SetLevelDetailsArcade(){

		try{
			HelpScreen_Back.transform.gameObject.SetActive (true);
			HelpScreen_Play.transform.gameObject.SetActive (false);

			
			UILandingScreenShow();
			InterstitialAdManager.Instance.RequestInterstitial ();
			InterstitialAdManager.Instance.HideBannerAd ();
			Instantiate (ArcadeGameMAnagerObject);//This game object contains all the scripts to control that level
			
			ArcadeLifeCounter = 4;//Faliure count begin setting
			for(int i=0;i<ArcadeLifeCounter;i++){
				ArcadeLife[i].enabled = true;
			}
		
			//Selecting level data and other properties
			Paused = false;
			Instance.ArcadeInGame.SetActive(true);
			ScreenState =ScreenName.ArcadeInGame;
			ArcadeGameMAnager.Instance.StartGame();
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// The first call ever shows the help screen with its Play button instead of starting, and
	/// marks the instructions as shown, so the next call starts the level. Every level start in
	/// this file goes through here, so this check applies to all of them.
	/// </summary>
	public void SetLevelDetails () {
		try{
			if (SaveManager.GetDisplayInstructionOnce () == false) {
				HelpScreen_Back.transform.gameObject.SetActive (false);
				HelpScreen_Play.transform.gameObject.SetActive (true);
				SaveManager.SetDisplayInstructionOnce ();
				UIHelpScreenShow ();
			} else {
				HelpScreen_Back.transform.gameObject.SetActive (true);
				HelpScreen_Play.transform.gameObject.SetActive (false);

				UILandingScreenShow();
				InterstitialAdManager.Instance.RequestInterstitial ();
				InterstitialAdManager.Instance.HideBannerAd ();
				Instantiate (GameManagerObject);//This game object contains all the scripts to control that level
				// Sums the three target counts. For example, 3+2+4 gives 9, which becomes
				// GameManager.BallonCount. UIInGamePauseTapped only pauses while that count is
				// above zero.
				int totalBalloons = LevelManager.Instance.selectedLevel.NoOfTargettedBalloons1 + LevelManager.Instance.selectedLevel.NoOfTargettedBalloons2 + LevelManager.Instance.selectedLevel.NoOfTargettedBalloons3;

				LifeCounter = 4;//Faliure count begin setting
				for (int i = 0; i < LifeCounter; i++) {
					Penalty [i].enabled = true;
				}

				//Selecting level data and other properties
				Paused = false;

				GameManager.Instance.BallonCount = totalBalloons;
				GameManager.Instance.LevelNo = LevelManager.Instance.selectedLevel.LevelNo;
				GameManager.Instance.Targetballoon1 = LevelManager.Instance.selectedLevel.TargettedBalloon1;
				GameManager.Instance.Targetballoon2 = LevelManager.Instance.selectedLevel.TargettedBalloon2;
				GameManager.Instance.Targetballoon3 = LevelManager.Instance.selectedLevel.TargettedBalloon3;
				GameManager.Instance.RandomBalloon1 = LevelManager.Instance.selectedLevel.RandomBalloon1;
				GameManager.Instance.RandomBalloon2 = LevelManager.Instance.selectedLevel.RandomBalloon2;
				GameManager.Instance.RandomBalloon3 = LevelManager.Instance.selectedLevel.RandomBalloon3;
				GameManager.Instance.RandomBalloon4 = LevelManager.Instance.selectedLevel.RandomBalloon4;
				GameManager.Instance.RandomBalloon5 = LevelManager.Instance.selectedLevel.RandomBalloon5;
				GameManager.Instance.NoOfTargetballoon1 = LevelManager.Instance.selectedLevel.NoOfTargettedBalloons1;
				GameManager.Instance.NoOfTargetballoon2 = LevelManager.Instance.selectedLevel.NoOfTargettedBalloons2;
				GameManager.Instance.NoOfTargetballoon3 = LevelManager.Instance.selectedLevel.NoOfTargettedBalloons3;
				GameManager.Instance.timer = LevelManager.Instance.selectedLevel.TimeLimit;

				// Enum values are used as 1-based sprite indices, so each targeted colour must
				// have a value from 1 to BalloonsToBurst.Length.
				int ball1 = System.Convert.ToInt32 (LevelManager.Instance.selectedLevel.TargettedBalloon1);
				int ball2 = System.Convert.ToInt32 (LevelManager.Instance.selectedLevel.TargettedBalloon2);
				int ball3 = System.Convert.ToInt32 (LevelManager.Instance.selectedLevel.TargettedBalloon3);

			
				LevelNumber.text = "Level " + GameManager.Instance.LevelNo.ToString ();
				// Hides all icon slots, then fills three contiguous ranges. With counts 3, 2 and
				// 4, slots 0-2 get target 1, slots 3-4 get target 2 and slots 5-8 get target 3,
				// leaving the LastTargetedBalloon fields at 3, 5 and 9. BalloonsImage must have at
				// least as many entries as the total count.
				foreach(Image img in BalloonsImage) img.enabled=false;
				LastTargetedBalloon1 = 0;
				while (LastTargetedBalloon1  < GameManager.Instance.NoOfTargetballoon1) {
					BalloonsImage [LastTargetedBalloon1].enabled = true;
					BalloonsImage [LastTargetedBalloon1].sprite = BalloonsToBurst [ball1 - 1];
					LastTargetedBalloon1 = LastTargetedBalloon1 + 1;
				}
				LastTargetedBalloon2 = GameManager.Instance.NoOfTargetballoon1;
				while (LastTargetedBalloon2 < GameManager.Instance.NoOfTargetballoon2 + GameManager.Instance.NoOfTargetballoon1) {
					BalloonsImage [LastTargetedBalloon2].enabled = true;
					BalloonsImage [LastTargetedBalloon2].sprite = BalloonsToBurst [ball2 - 1];
					LastTargetedBalloon2 = LastTargetedBalloon2 + 1;
				}
				LastTargetedBalloon3 = GameManager.Instance.NoOfTargetballoon1 + GameManager.Instance.NoOfTargetballoon2;
				while (LastTargetedBalloon3 < GameManager.Instance.NoOfTargetballoon1 + GameManager.Instance.NoOfTargetballoon2 + GameManager.Instance.NoOfTargetballoon3) {
					print (LastTargetedBalloon3.ToString ());
					BalloonsImage [LastTargetedBalloon3].enabled = true;
					BalloonsImage [LastTargetedBalloon3].sprite = BalloonsToBurst [ball3 - 1];
					LastTargetedBalloon3 = LastTargetedBalloon3 + 1;
				}
				// The state is set before StartGame so that an application pause from then on
				// pauses the game.
				ScreenState = ScreenName.InGame;
				GameManager.Instance.StartGame ();

			}
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Shows the single shared particle object at Pos for one second. Overlapping calls share it: a
	/// later call moves it, and the earlier coroutine's hide can switch it off under one second
	/// after the later show.
	/// </summary>
	public void ShowParticle(Vector3 Pos){
	
		try{
			StartCoroutine(hideParticle(Pos));
		}
		catch(Exception e){
			
			print (e.ToString());
		}
		}
	
	/// <summary>
	/// The wait sits between two try blocks because C# does not allow yield return inside a try
	/// that has a catch.
	/// </summary>
	private IEnumerator hideParticle(Vector3 Pos){
		try{
			particle.transform.position = Pos;
			particle.SetActive(true);
		}
		catch(Exception e){
		
		print (e.ToString());
		}
		yield return new WaitForSeconds(1f);
		try{
			particle.SetActive(false);
		}
		catch(Exception e){
		
		print (e.ToString());
		}
	}
	/// <summary>
	/// Exits the running level, which shows the landing screen, then opens level selection, which
	/// hides the landing screen again and sets the Levels state.
	/// </summary>
	public void UIInGamePauseLevelsTapped ()
	{
		try{
			UIExitOnResumeTapped ();
			UILandingLevelsTapped ();
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Arcade variant: swaps back to normal input before exiting, so level selection runs with
	/// InpMgr enabled.
	/// </summary>
	public void UIInfinityPauseLevelsTapped ()
	{
		try{
			ArcInpMgr.enabled = false;
			InpMgr.enabled = true;
			UIExitOnResumeTappedArcade ();
			UILandingLevelsTapped ();
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Closes the completion screen through its back handler, including the ad check, then opens
	/// level selection.
	/// </summary>
	public void UIcompletioneLevelsTapped ()
	{
		try{
			UILvlCmpBackTapped ();
			UILandingLevelsTapped ();
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Closes the failure screen through its exit handler, then opens level selection.
	/// </summary>
	public void UIFailureLevelsTapped ()
	{
		try{
			UILvlFailExitTapped ();
			UILandingLevelsTapped ();
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Enables normal input and disables arcade input before building the currently selected level
	/// through SetLevelDetails.
	/// </summary>
	public void UILandingPlayTapped () {
		try{
			ScreenState = ScreenName.InGame;
			ArcInpMgr.enabled = false;
			InpMgr.enabled = true;
			GoogleAnalytics.instance.LogScreen ("Play button tapped");
			audio.PlayOneShot (audio2);
			ModeScreen.SetActive (false);
			SetLevelDetails ();
		}
		catch(Exception e){
			
			print (e.ToString());
		}

	}
	public void UILandingRhymesTapped () {
		try{
			audio.PlayOneShot (audio2);
			LandingScreen.SetActive (false);
			Rhymes.SetActive (true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	public void UIModeScreenBackTapped () {
		try{
			audio.PlayOneShot (audio2);
			ScreenState = ScreenName.Landing;
			ModeScreen.SetActive (false);
			LandingScreen.SetActive (true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Unlocks the buttons for levels 1 to the saved unlocked level, with 0 treated as 1. Sprites
	/// cycle through UnlockSequence every 30 levels, so level 31 reuses UnlockSequence[0].
	/// Rating.SetStars gets the 1-based level number. Buttons beyond the unlocked count are not
	/// touched here. An index error from a short LevelSelection array stops the loop before the
	/// screens switch.
	/// </summary>
	public void UILandingLevelsTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Landing level button tapped");
			audio.PlayOneShot (audio2);

			int CurrentUnlockedLevel = SaveManager.GetCurrentUnlockedLevel();

			CurrentUnlockedLevel  = CurrentUnlockedLevel == 0 ? 1 : CurrentUnlockedLevel;

			print ("Latest unlocked leven+" + CurrentUnlockedLevel.ToString());

			int count = 0;

			for (int x=0; x<CurrentUnlockedLevel; x++) {
				LevelSelection [x].image.sprite = UnlockedLevel [UnlockSequence [count]];
				LevelSelection [x].interactable = true;
				Rating rating = LevelSelection [x].gameObject.GetComponent (typeof(Rating))as Rating;
				rating.SetStars (x+1);
				count++;
				if (count == 30) {
					count = 0;
				}
			}
			ModeScreen.SetActive(false);
			ScreenState = ScreenName.Levels;
			LandingScreen.SetActive (false);
			Levels.SetActive (true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Waits half a second, then shows an interstitial only if ScreenState at that moment is
	/// LevelFailed or LevelComplete.
	/// </summary>
	public IEnumerator InterstitialAdShow(){
		yield return new WaitForSeconds (0.5f);
		try{
			if (Instance.ScreenState == ScreenName.LevelFailed || Instance.ScreenState==ScreenName.LevelComplete) {
				InterstitialAdManager.Instance.ShowInterstitial ();
			} 
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Also hides the help and arcade-failure screens and sets ScreenState to Landing. Both
	/// level-start paths call this before setting their own game state.
	/// </summary>
	public void UILandingScreenShow () {
		try{
			audio.PlayOneShot(audio2);
			LandingScreen.SetActive(true);
			HelpScreen.SetActive(false);
			ArcadeLevelFailure.SetActive(false);
			ScreenState=ScreenName.Landing;

		}
		catch(Exception e){
			
			print (e.ToString());
		}

	}
	/// <summary>
	/// Resets the help screen to page one first, which plays its own click before the click played
	/// here.
	/// </summary>
	public void UIHelpScreenShow () {
		try{
			UIHelpPreviousTapped();
			audio.PlayOneShot(audio2);
			LandingScreen.SetActive(false);
			HelpScreen.SetActive(true);
			ScreenState=ScreenName.HelpScreen;

		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	
	/// <summary>
	/// Logs the tap, plays the click before the mute state can change, then toggles mute.
	/// </summary>
	public void UILandingSoundTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Sound Tapped");
			audio.PlayOneShot (audio2);
			changeMuteUnmute ();
		}
		catch(Exception e){
			
			print (e.ToString());
		}

	}

	/// <summary>
	/// Toggles the saved sound state, where 1 means muted, and keeps AudioListener.pause and the
	/// button sprite consistent with LoadSoundSettings.
	/// </summary>
	private void changeMuteUnmute () {
		try{
			if (SaveManager.GetSoundState () == true) {
				SaveManager.SetSoundState (0);
				AudioListener.pause = false;
				UILandingSound.image.sprite = MuteUnmute [0];
			} else {
				SaveManager.SetSoundState (1);
				AudioListener.pause = true;
				UILandingSound.image.sprite = MuteUnmute [1];
			}
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Moves from the landing screen to the mode screen and records ModeScreen as the current
	/// state.
	/// </summary>
	public void LandingModeTapped () {
		try{
			audio.PlayOneShot (audio2);
			ScreenState = ScreenName.ModeScreen;
			LandingScreen.SetActive(false);
			ModeScreen.SetActive(true);

		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Unlike UIInGamePauseTapped, this pauses with no remaining-balloon check and records
	/// ArcadeResume as the state.
	/// </summary>
	public void UIInGamePauseTappedArcade () {
		try{
			GoogleAnalytics.instance.LogScreen ("Pause tapped");

			audio.PlayOneShot (audio2);
			Paused = true;
			ArcadeGameMAnager.Instance.PauseGame ();
			ScreenState = ScreenName.ArcadeResume;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Pausing is ignored once no balloons remain, including pauses triggered by
	/// OnApplicationPause.
	/// </summary>
	public void UIInGamePauseTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Pause tapped");

			if (GameManager.Instance.BallonCount > 0) {
				audio.PlayOneShot (audio2);
				Paused = true;
				GameManager.Instance.PauseGame ();
				ScreenState = ScreenName.ResumeScreen;
			}
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Starts the level currently selected in LevelManager through SetLevelDetails, then hides the
	/// completion screen.
	/// </summary>
	public void UILvlCmpNextLevelTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Level Complete and next tapped");
			audio.PlayOneShot (audio2);
			SetLevelDetails ();
			LevelCompletion.SetActive(false);

		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Returns to the landing screen and sets the state before starting the ad coroutine.
	/// </summary>
	public void UILvlCmpBackTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Level complete and back tapped");
			audio.PlayOneShot (audio2);
			LevelCompletion.SetActive(false);
			LandingScreen.SetActive(true);
			ScreenState=ScreenName.Landing;
			 
			StartCoroutine(InterstitialAdShow());
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Restores normal input before returning from an arcade failure to landing.
	/// </summary>
	public void UILvlFailBackTappedArcade () {
		try{
			GoogleAnalytics.instance.LogScreen ("Arcade and back Tapped");
			ArcInpMgr.enabled = false;
			InpMgr.enabled = true;
			audio.PlayOneShot (audio2);
			ArcadeLevelFailure.SetActive (false);
			LandingScreen.SetActive (true);
			StartCoroutine(InterstitialAdShow());
			ScreenState=ScreenName.Landing;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Closes the failure screen and returns to landing; the ad coroutine starts before the state
	/// is set to Landing.
	/// </summary>
	public void UILvlFailBackTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Failed and back Tapped");
			audio.PlayOneShot (audio2);
			LevelFailure.SetActive(false);
			LandingScreen.SetActive(true);
			StartCoroutine(InterstitialAdShow());
			ScreenState=ScreenName.Landing;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// SetLevelDetailsArcade runs before the arcade screen is activated and InGame hidden.
	/// ScreenState is set again afterwards in case the setup threw partway through.
	/// </summary>
	public void UILvlFailTryAgainTappedArcade () {
		try{
			GoogleAnalytics.instance.LogScreen ("Try Again Tapped");
			audio.PlayOneShot (audio2);
			ArcadeLevelFailure.SetActive(false);
			LandingScreen.SetActive(false);
			SetLevelDetailsArcade();
			ArcadeScreen.SetActive (true);
			InGame.SetActive(false);
			ScreenState=ScreenName.ArcadeInGame;
		}
		catch(Exception e){
			
			print (e.ToString());
		}

	}

	/// <summary>
	/// Rebuilds the same selected level through SetLevelDetails, then records InGame as the state.
	/// </summary>
	public void UILvlFailTryAgainTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Try Again Tapped");
			audio.PlayOneShot (audio2);
			LevelFailure.SetActive(false);
			SetLevelDetails ();
			ScreenState=ScreenName.InGame;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Same steps as UILvlFailBackTapped, except the ad coroutine starts after the state is set.
	/// </summary>
	public void UILvlFailExitTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Failed level exit tapped");
			audio.PlayOneShot (audio2);
			LevelFailure.SetActive(false);
			LandingScreen.SetActive(true);
			ScreenState=ScreenName.Landing;
			StartCoroutine(InterstitialAdShow());
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Runs TimerResume on the arcade manager so that the coroutine belongs to that object.
	/// ScreenState is not changed here.
	/// </summary>
	public void UIResumeTappedArcade () {
		try{
			GoogleAnalytics.instance.LogScreen ("Resume Tapped");
			audio.PlayOneShot (audio2);
			Paused = false;
			ArcadeGameMAnager.Instance.StartCoroutine(ArcadeGameMAnager.Instance.TimerResume(true));


		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Restores the InGame state so that a later application pause pauses the game again.
	/// </summary>
	public void UIResumeTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Resume Tapped");
			audio.PlayOneShot (audio2);
			Paused = false;
			GameManager.Instance.StartCoroutine(GameManager.Instance.TimerResume(true));
			ScreenState = ScreenName.InGame;

		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	


	/// <summary>
	/// Goes back from level selection to the mode screen.
	/// </summary>
	public void UILevelsBackTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Back Tapped");
			audio.PlayOneShot (audio2);
			Levels.SetActive (false);
			ModeScreen.SetActive(true);
			ScreenState = ScreenName.ModeScreen;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Takes the level number from the name of the currently selected UI object, which must parse
	/// as an integer. If the parse fails, the catch skips loading and starting the level.
	/// </summary>
	public void LockedLevelTapped (int LvlNumber) {
		try{
			string LevelName = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
			GoogleAnalytics.instance.LogScreen ("Level No. " + LevelName + " Tapped");
			audio.PlayOneShot (audio2);
			SaveManager.SetCurrentLevel (int.Parse (LevelName));
			LevelManager.Instance.LoadSelectedLevel ();
			ModeScreen.SetActive (false);
			SetLevelDetails ();
			Levels.SetActive (false);
		}
		catch(Exception e){
			
			print (e.ToString());
		}

		}

	/// <summary>
	/// Shows the video section and sets the tab sprites to 1 and 2. The audio tab uses 0 and 3, so
	/// AudioVideoSprites needs four entries.
	/// </summary>
	public void UIRhymeVideoTapped () {
		try{
			audio.PlayOneShot (audio2);
			AudioButton.image.sprite = AudioVideoSprites [1];
			VideoButton.image.sprite = AudioVideoSprites [2];
			AudioSection.SetActive (false);
			VideoSection.SetActive (true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	/// <summary>
	/// Shows the audio section; the counterpart of UIRhymeVideoTapped.
	/// </summary>
	public void UIRhymeAudioTapped () {
		try{
			audio.PlayOneShot (audio2);
			AudioButton.image.sprite = AudioVideoSprites [0];
			VideoButton.image.sprite = AudioVideoSprites [3];
			VideoSection.SetActive (false);
			AudioSection.SetActive (true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Leaves the rhymes screen for the landing screen without changing ScreenState.
	/// </summary>
	public void UIRhymeBackTapped () {
		try{
			audio.PlayOneShot (audio2);
			Rhymes.SetActive (false);
			LandingScreen.SetActive (true);
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Enables arcade input and disables normal input before building the arcade game. InGame is
	/// hidden after SetLevelDetailsArcade runs.
	/// </summary>
	public void UIArcadeTapped () {
		try{
			ScreenState = ScreenName.ArcadeInGame;
			ArcInpMgr.enabled = true;
			InpMgr.enabled = false;
			LandingScreen.SetActive (false);
			ModeScreen.SetActive(false);
			ArcadeScreen.SetActive (true);
			SetLevelDetailsArcade ();
			InGame.SetActive (false);
		}
		catch(Exception e){

			print (e.ToString());
		}
	}

	/// <summary>
	/// Restores normal input, ends arcade play through the manager and returns to landing.
	/// </summary>
	public void UIExitOnResumeTappedArcade () {
		try{
			GoogleAnalytics.instance.LogScreen ("Exit Tapped");
			StartCoroutine(InterstitialAdShow());
			ArcInpMgr.enabled = false;
			InpMgr.enabled = true;
			audio.PlayOneShot (audio2);
			ArcadeGameMAnager.Instance.ExitGamePlay ();
			ArcadeResumeScreen.SetActive (false);
			LandingScreen.SetActive (true);
			ScreenState=ScreenName.Landing;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	/// <summary>
	/// Ends normal play through GameManager.ExitGamePlay, hides the resume screen and returns to
	/// landing.
	/// </summary>
	public void UIExitOnResumeTapped () {
		try{
			GoogleAnalytics.instance.LogScreen ("Exit Tapped");
			StartCoroutine(InterstitialAdShow());
			audio.PlayOneShot (audio2);
			GameManager.Instance.ExitGamePlay ();
			ResumeScreen.SetActive (false);
			LandingScreen.SetActive (true);
			ScreenState=ScreenName.Landing;
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}
	//Sling mode button function attached to button
	public void SlingMode() {
		// The flag is set before SetLevelDetails reads level data. If that call shows the
		// first-time help screen instead, the flag stays set until a sling level ends.
		try{
			isSlingMode = true;
			audio.PlayOneShot(audio2);
			SetLevelDetails();
		}
		catch(Exception e){
			
			print (e.ToString());
		}
	}

	// Called by GameManager when a sling mode level ends: sling mode is over.
	public void SlingLevelCompleted() {
		isSlingMode = false;
	}

	/// <summary>
	/// Clears sling mode after a failed sling level, as SlingLevelCompleted does after a completed
	/// one.
	/// </summary>
	public void SlingLevelFailed() {
		isSlingMode = false;
	}
	
}
