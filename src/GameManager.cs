/*
 * Runs one level of the balloon-tapping game as a scene singleton. StartGame spawns the player,
 * builds the shuffled target order and starts three coroutines by name: a one-second countdown, a
 * target spawner and a 1.5 s random spawner. Each of these restarts itself, so StopCoroutine with
 * the same name can end it. Taps reach DestroyBalloonAndCheckLevelCompletion, which hides target
 * images, takes lives or ends the level. Completion runs wait and then WaitInsideGame for stars
 * and progress, and failure runs LevelFailed and then ExitGamePlay; both paths save and post
 * cracker counts and destroy this object, while PauseGame, TimerResume and ResumeGame stop and
 * restart the same three coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;


public class GameManager : MonoBehaviour {


	
	/// <summary>
	/// Counts Start calls on every GameManager; only the call that brings it to 1 sets myInstance,
	/// and later ones only log a warning.
	/// </summary>
	private static int instances = 0;
	
	/// <summary>
	/// Targets still to burst; each correct tap lowers it, and at 0 further taps are ignored and
	/// the level-complete sequence begins.
	/// </summary>
	public int BallonCount;
	/// <summary>
	/// Seconds left, shown as mm:ss and lowered once a second by TimerDecrement; at completion
	/// TimeLimit minus this gives the time taken for stars.
	/// </summary>
	public int timer; 
	private int TotalTimeTaken = 0;
	public int LevelStars = 0;
	
	public  Transform RedBallon;
	public  Transform BlueBallon;
	public Transform OrangeBallon;
	public Transform SkyBlueBallon;
	public Transform GreenBallon;
	
	/// <summary>
	/// Indexed by a colour's integer value minus one, so the colour whose value is 1 spawns element
	/// 0.
	/// </summary>
	public  Transform[] PrefabOfBalloons;
	public Transform Player;
	
	/// <summary>
	/// Target colours; slot n needs NoOfTargetballoonn bursts, and its images sit after those of
	/// the earlier slots in GUIManager.BalloonsImage.
	/// </summary>
	public CrackerColors Targetballoon1;
	public CrackerColors Targetballoon2;
	public CrackerColors Targetballoon3;
	/// <summary>
	/// Pool the 1.5 s spawner draws from, one of the five at random per spawn, regardless of the
	/// target counts.
	/// </summary>
	public CrackerColors RandomBalloon1;
	public CrackerColors RandomBalloon2;
	public CrackerColors RandomBalloon3;
	public CrackerColors RandomBalloon4;
	public CrackerColors RandomBalloon5;
	
	public int LevelNo;
	public int NoOfTargetballoon1;
	public int NoOfTargetballoon2;
	public int NoOfTargetballoon3;
	
	/// <summary>
	/// Target colours in spawn order, walked by currentObstacle from 0.
	/// </summary>
	public int[] ObjectSequnce;
	public  int[] RandomObjects;
    public int TotalObjects = 0;
	
	private int currentObstacle;
	/// <summary>
	/// Seconds shown by the resume countdown; the start, pause and completion paths set it back to
	/// 3.
	/// </summary>
	private int timerResume;
	
	
	
	private static GameManager myInstance = null;
	
	/// <summary>
	/// Returns the cached instance, searching the scene for one on first use or after the cached
	/// object is gone.
	/// </summary>
	public static GameManager Instance {
		get {
			if( myInstance == null ) {
				myInstance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return myInstance;
		}
	}
	
	/// <summary>
	/// Switches the two New Year effects off a second time, two seconds after Start has already
	/// done so for background 2.
	/// </summary>
	public IEnumerator DisableNewYearEffects()
	{
		yield return new WaitForSeconds(2);
		try
		{
		   GUIManager.Instance.FireWorksInGame.SetActive(false);
		   GUIManager.Instance.NewYearImageInGAme.SetActive(false);
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
		
	}
	
	void Start () {
		try
		{
			instances++;
			
		    GUIManager.Instance.Nextlvlbtn.SetActive(true);
			GUIManager.Instance.EnjoyText.SetActive(false);
			
			timerResume = 3;
			
			SpriteRenderer ImageToShow = (SpriteRenderer)GUIManager.Instance.InGameBackground.GetComponent("SpriteRenderer");
			// Integer Random.Range excludes its maximum, so this picks background 0, 1 or 2; only
			// 2 turns the New Year effects off.
			int RandomVal = Random.Range(0, 3);
			ImageToShow.sprite = GUIManager.Instance.Backgrounds[RandomVal];
			
			if(RandomVal == 2)
			{
				GUIManager.Instance.FireWorksInGame.SetActive(false);
				GUIManager.Instance.NewYearImageInGAme.SetActive(false);
				StartCoroutine(DisableNewYearEffects());
			}
			
			if(instances > 1)
			{
				Debug.Log("Warning: There are more than one GameManager at the level");
			}
			else
			{
				myInstance = this;
			}
			
			GUIManager.Instance.UIHelpPreviousTapped();
		}catch(System.Exception ex)
		{
			
			print(ex.ToString());
		}
	}
	
	IEnumerator TimerDecrement()
	{
		
	  try
		{
			// For 125 seconds this gives 2 and 5, which the D2 formats below show as 02:05.
			int minutes = timer / 60;
			int seconds = timer % 60;
			GUIManager.Instance.TimerText.text = timer.ToString(minutes + ":" + seconds);
			
			GUIManager.Instance.TimerText.text = minutes.ToString("D2") + ":" + seconds.ToString("D2"); 
		}catch(System.Exception ex)
		{
		    print(ex.ToString());
		}
		  
		
		yield return new WaitForSeconds(1);
		try
		{
			// The tick restarts itself by name after one second, so one StopCoroutine call ends
			// the chain; reaching 0 fails the level instead of restarting.
			timer--;
			if(timer > 0)
			StartCoroutine("TimerDecrement");
			else
			LevelFailed();
		}
	    catch(System.Exception ex)
		{
		    print(ex.ToString());
		} 
	}
	
	public void StartGame()
	{
		try
		{
			// RandomizeObjects has to run before GenerateTargets starts, because the spawner's
			// first wait already divides by TotalObjects.
			Instantiate(Player);
			RandomizeObjects();
			// Both spawners and the timer are started by string name, which is what lets
			// PauseGame, wait and ExitGamePlay stop them with StopCoroutine by name.
			StartCoroutine("GenerateTargets");
			StartCoroutine("InstanciateBalloons");
			
			timerResume = 3;
			GUIManager.Instance.LandingScreen.SetActive(false);
			GUIManager.Instance.InGame.SetActive(true);
			GUIManager.Instance.TimerText.text = timer.ToString("00.00");
			StartCoroutine("TimerDecrement");
			GoogleAnalytics.instance.LogScreen("Level " + LevelManager.Instance.selectedLevel.LevelNo + " Started");
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
		
	}
	
	
	public void RandomizeObjects()
	{
		
		try
		{
		// Writes each target colour as many times as its count, grouped by slot; with counts 2, 1
		// and 0 the array is [c1, c1, c2].
		TotalObjects = Instance.NoOfTargetballoon1 + Instance.NoOfTargetballoon2 + Instance.NoOfTargetballoon3;
		int[] RandomSequce = new int[TotalObjects];
		
		int j = 0;
		for(int i = 0;i<Instance.NoOfTargetballoon1;i++)
		{
			RandomSequce[j] = System.Convert.ToInt32(Instance.Targetballoon1);
			j++;
		}
		
		for(int i=0;i<Instance.NoOfTargetballoon2;i++)
		{
			RandomSequce[j] = System.Convert.ToInt32(Instance.Targetballoon2);
			j++;
		}
		for(int i=0;i<Instance.NoOfTargetballoon3;i++)
		{
			RandomSequce[j] = System.Convert.ToInt32(Instance.Targetballoon3);
			j++;
		}
		
		// The grouped array goes through RandomIntArrayTool.RandomizeInts, and the result is the
		// spawn order GenerateTargets walks from index 0.
		ObjectSequnce = RandomIntArrayTool.RandomizeInts(RandomSequce);
		currentObstacle = 0;
		
		RandomObjects = new int[5];
		RandomObjects[0] = System.Convert.ToInt32(RandomBalloon1);
		RandomObjects[1] = System.Convert.ToInt32(RandomBalloon2);
		RandomObjects[2] = System.Convert.ToInt32(RandomBalloon3);
		RandomObjects[3] = System.Convert.ToInt32(RandomBalloon4);
		RandomObjects[4] = System.Convert.ToInt32(RandomBalloon5);
		
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
		
	}
	
	IEnumerator GenerateTargets()
	{
		// Spacing is integer division plus one: timer 60 and TotalObjects 6 give 11 seconds. It is
		// recomputed each round from the remaining timer, so with 49 left the next gap is 9
		// seconds.
		yield return new WaitForSeconds(timer/TotalObjects + 1);
		try
		{
			// Once every entry of ObjectSequnce is spawned the coroutine ends without restarting.
			if(currentObstacle < ObjectSequnce.Length)
			{
				Instantiate(PrefabOfBalloons[ObjectSequnce[currentObstacle]-1]);
				currentObstacle++;
				StartCoroutine("GenerateTargets");
			}
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	IEnumerator InstanciateBalloons()
	{
		yield return new WaitForSeconds(1.5f);
		try
		{
		// Spawns one of the five RandomObjects colours every 1.5 s until stopped; it has no end
		// condition of its own.
		Instantiate(PrefabOfBalloons[RandomObjects[Random.Range(0,5)]-1]);
		StartCoroutine("InstanciateBalloons");
		
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
		
	}
	/// <summary>
	/// Taps with TapFlag unset, and taps after the last target is burst, are ignored. The three colour
	/// checks are separate ifs, so a colour shared by two target slots is handled by each matching block.
	/// </summary>
	public void DestroyBalloonAndCheckLevelCompletion(CrackerColors ballonColor,CrackerManager BalloonObject)
	{
		try
		{
		if(!BalloonObject.TapFlag || BallonCount == 0)
			return;
		
		if(ballonColor == Targetballoon1)
		{
		   
			
			// LastTargetedBalloon1 is both the number of slot-1 images still showing and one past
			// the index of the next to hide, so images go out from the highest index down.
			if(GUIManager.Instance.LastTargetedBalloon1 > 0)
			{
				
				BalloonObject.StopAllCoroutines();
				BalloonObject.StartCoroutine(BalloonObject.DestroyCrackerParticle());
				BallonCount--;
				
				
				GUIManager.Instance.BalloonsImage[GUIManager.Instance.LastTargetedBalloon1-1].enabled = false;
				GUIManager.Instance.LastTargetedBalloon1--;
				
			}
			else
			{
				BalloonObject.CrossSign.SetActive(true);
				// A tap on this colour after its slot is used up costs a life: the last visible
				// Penalty image is hidden while more than one life remains, and the last life
				// fails the level.
				if(GUIManager.Instance.LifeCounter > 1)
					{	
						GUIManager.Instance.Penalty[GUIManager.Instance.LifeCounter-1].enabled = false;
						GUIManager.Instance.LifeCounter-=1;
						
					}
					else
					{
						Instance.LevelFailed();
						
					}
				
			}
		
			
		}
		if(ballonColor == Targetballoon2)
		{
			
			// Slot 2's images follow slot 1's, so its counter runs down only to
			// NoOfTargetballoon1: with 2 and 3 targets, a counter of 5 hides images 4, 3 and 2,
			// then a value of 2 counts as a wrong tap.
			if(GUIManager.Instance.LastTargetedBalloon2 > NoOfTargetballoon1)
			{   
				BalloonObject.StopAllCoroutines();
				BalloonObject.StartCoroutine(BalloonObject.DestroyCrackerParticle());
				BallonCount--;
				
				GUIManager.Instance.BalloonsImage[GUIManager.Instance.LastTargetedBalloon2-1].enabled = false;
	            GUIManager.Instance.LastTargetedBalloon2--;
				
			}
			else{
				
				GUIManager.Instance.audio.PlayOneShot(GUIManager.Instance.audio1);
				BalloonObject.CrossSign.SetActive(true);
				if(GUIManager.Instance.LifeCounter > 1)
					{	
						GUIManager.Instance.Penalty[GUIManager.Instance.LifeCounter-1].enabled = false;
						GUIManager.Instance.LifeCounter-=1;
						
					}
					else
					{ 
						Instance.LevelFailed();
					
					}	
				
			}
		}
		if(ballonColor == Targetballoon3)
		{
			// Slot 3's images start after the first two slots, so its counter stops at
			// NoOfTargetballoon1 + NoOfTargetballoon2.
			if(GUIManager.Instance.LastTargetedBalloon3 > NoOfTargetballoon1 + NoOfTargetballoon2)
			{
				BalloonObject.StopAllCoroutines();
				BalloonObject.StartCoroutine(BalloonObject.DestroyCrackerParticle());
				BallonCount--;
				
				GUIManager.Instance.BalloonsImage[GUIManager.Instance.LastTargetedBalloon3-1].enabled = false;
	            GUIManager.Instance.LastTargetedBalloon3--;
				
			}
			else
			{	GUIManager.Instance.audio.PlayOneShot(GUIManager.Instance.audio1);
				BalloonObject.CrossSign.SetActive(true);
			
				
				if(GUIManager.Instance.LifeCounter > 1)
					{	
						GUIManager.Instance.Penalty[GUIManager.Instance.LifeCounter-1].enabled = false;
						GUIManager.Instance.LifeCounter -= 1;
						
					}
					else
					{
						Instance.LevelFailed();
						
					}	
				
			}
		}
		
		// All targets are tapped. The timer and the spawners stop at once so the remaining time
		// counts toward stars, and the 4 s wait lets the last effects play.
		if(BallonCount == 0)
		{
			StopCoroutine("TimerDecrement");
			StopCoroutine("GenerateTargets");
			StopCoroutine("InstanciateBalloons");
			StartCoroutine(wait(4));
			
		}
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	
	
	/// <summary>
	/// Runs after the 4 s pause on completion: clears every cracker and the player, then hands over
	/// to WaitInsideGame one second later.
	/// </summary>
	IEnumerator wait(float time)
	{
		yield return new WaitForSeconds(time);
		try
		{
			StopCoroutine("GenerateTargets");
			StopCoroutine("InstanciateBalloons");
			
		    destroyAllBalloons();
			
			Object player = FindObjectOfType (typeof(PlayerManager));
	   	    Destroy(((PlayerManager)player).gameObject); 
			StopCoroutine("TimerDecrement");
			
			
			
			StartCoroutine(WaitInsideGame());
		
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	IEnumerator WaitInsideGame()
	{
		yield return new WaitForSeconds(1);
		try
		{
			if(GUIManager.Instance.isSlingMode)
			GUIManager.Instance.SlingLevelCompleted();
			timerResume = 3;
			
			GUIManager.Instance.InGame.SetActive(false);
			
			// Stars come from the share of TimeLimit used: up to 50% gives 5, the bounds 60%, 70%
			// and 83.4% give 4, 3 and 2, and up to 100% gives 1. With TimeLimit 60 and 25 seconds
			// left, 35 taken lies between 30 and 36, so 4 stars.
			TotalTimeTaken = LevelManager.Instance.selectedLevel.TimeLimit - timer;
			if(TotalTimeTaken <= 0.5*(LevelManager.Instance.selectedLevel.TimeLimit))
				LevelStars = 5;
			if(0.5*(LevelManager.Instance.selectedLevel.TimeLimit) < TotalTimeTaken && TotalTimeTaken <= 0.6*LevelManager.Instance.selectedLevel.TimeLimit)
				LevelStars = 4;
			if(0.6*LevelManager.Instance.selectedLevel.TimeLimit <  TotalTimeTaken && TotalTimeTaken <= 0.7*LevelManager.Instance.selectedLevel.TimeLimit)
				LevelStars = 3;
			if(0.7*LevelManager.Instance.selectedLevel.TimeLimit <  TotalTimeTaken && TotalTimeTaken <= (0.834)*LevelManager.Instance.selectedLevel.TimeLimit)
				LevelStars = 2;
			if((0.834)*LevelManager.Instance.selectedLevel.TimeLimit < TotalTimeTaken && TotalTimeTaken <=LevelManager.Instance.selectedLevel.TimeLimit)
			    LevelStars = 1;
			// Stars are written only when higher than the value already saved for this level.
			if(LevelStars > SaveManager.GetLevelStars(LevelNo))
				SaveManager.SetLevelStars(LevelNo,LevelStars);
			GUIManager.Instance.LevelCompleted.text = "Level "+ LevelNo.ToString() + " Completed";
			GUIManager.Instance.LevelCompletionLevelNo.text = LevelNo.ToString();
			GUIManager.Instance.RhymesUnlocked.text = string.Empty;
			InterstitialAdManager.Instance.ShowBannerAd();
			GUIManager.Instance.LevelCompletion.SetActive(true);
		    GUIManager.Instance.audio.PlayOneShot(GUIManager.Instance.audioWin);
			int TotalUnlockedRhymes = LevelManager.Instance.selectedLevel.TotalUnlockedRhymes;
			if(TotalUnlockedRhymes > 4)
				TotalUnlockedRhymes = 4;
			
			for(int i = 0;i < TotalUnlockedRhymes;i++)
			{
			}
			
			LeaderboardManager.Instance.UnlockAchievement(string.Empty,LevelManager.Instance.selectedLevel.AchievementIDAndroid );
			
			// Advances the saved current level; after the last level the next button is hidden,
			// the closing text shown, and the current level goes back to 0.
			if(LevelManager.Instance.selectedLevel.LevelNo < LevelManager.Instance.levels.Count)
			SaveManager.SetCurrentLevel(LevelManager.Instance.selectedLevel.LevelNo+1);
			else if(LevelManager.Instance.selectedLevel.LevelNo == LevelManager.Instance.levels.Count)
			{
				 GUIManager.Instance.Nextlvlbtn.SetActive(false);
			     GUIManager.Instance.EnjoyText.SetActive(true);
				 SaveManager.SetCurrentLevel(0);
			}
			Debug.Log("Current Level is:" + SaveManager.GetCurrentLevel());
			
			LevelManager.Instance.LoadSelectedLevel();
			
			GUIManager.Instance.ScreenState = ScreenName.LevelComplete;
			GUIManager.Instance.StartCoroutine(GUIManager.Instance.InterstitialAdShow());
			
			
			GoogleAnalytics.instance.LogScreen("Level " + LevelNo + " Completed");
				// Counts are saved before PostCrackersData, which posts the saved counts minus the
				// last-posted ones.
				SaveManager.setCrackerCount("Anar",GUIManager.Instance.AnarCnt);
				SaveManager.setCrackerCount("Laxmi",GUIManager.Instance.LaxmiCnt);
				SaveManager.setCrackerCount("Rocket",GUIManager.Instance.RocketCnt);
				SaveManager.setCrackerCount("Sutli",GUIManager.Instance.SutliCnt);
				SaveManager.setCrackerCount("Lad",GUIManager.Instance.LadCnt);
				
				GlobalDataManager.Instance.PostCrackersData();
				
				
				
                // The local counts are reset only after they are saved and posted, and the manager
                // destroys itself last.
                GUIManager.Instance.ResetLocalCount();
			Destroy(this.gameObject);	
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	/// <summary>
	/// Destroys the object of every CrackerManager in the scene, target and random alike.
	/// </summary>
	private void destroyAllBalloons()
	{
		try
		{
			Object[] Crackers = FindObjectsOfType(typeof(CrackerManager));
			
			foreach(Object obj in Crackers)
			{
				Destroy(((CrackerManager)obj).gameObject);
			}
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	public void PauseGame()
	{try
		{
		StopCoroutine("TimerDecrement");
		StopCoroutine("InstanciateBalloons");
		StopCoroutine("GenerateTargets");
		timerResume = 3;
		// Physics of each cracker and of the player is put to sleep rather than disabled, and
		// ResumeGame wakes the same objects.
		Object[] Crackers = FindObjectsOfType(typeof(CrackerManager));
			
		foreach(Object obj in Crackers)
		{
			((CrackerManager)obj).rigidbody2D.Sleep();
		}
		
		Object Player = FindObjectOfType(typeof(PlayerManager));
		((PlayerManager)Player).rigidbody2D.Sleep();
		GUIManager.Instance.ResumeScreen.SetActive(true);
		GUIManager.Instance.InGame.SetActive(false);
		InterstitialAdManager.Instance.ShowBannerAd();
	}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	
	public void ResumeGame()
	{try
		{
		// Restarting by name begins each coroutine afresh: the timer redraws at once, and
		// GenerateTargets waits a full spacing again before its next target.
		StartCoroutine("TimerDecrement");
		StartCoroutine("InstanciateBalloons");
		StartCoroutine("GenerateTargets");
		Object[] Crackers = FindObjectsOfType(typeof(CrackerManager));
			
		foreach(Object obj in Crackers)
		{
			((CrackerManager)obj).rigidbody2D.WakeUp();
		}
		
		Object Player = FindObjectOfType(typeof(PlayerManager));
		((PlayerManager)Player).rigidbody2D.WakeUp();
		GUIManager.Instance.InGame.SetActive(true);
		GUIManager.Instance.ResumeScreen.SetActive(false);
		InterstitialAdManager.Instance.HideBannerAd();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	/// <summary>
	/// Shows the failure screen and saves and posts cracker counts as completion does, then
	/// ExitGamePlay removes the crackers, the player and this manager.
	/// </summary>
	public void LevelFailed()
	{
		try
		{
			if(GUIManager.Instance.isSlingMode)
				GUIManager.Instance.SlingLevelFailed();
			InterstitialAdManager.Instance.ShowBannerAd();
			GUIManager.Instance.InGame.SetActive(false);
			GUIManager.Instance.LevelFailed.text = "Level " +  LevelNo.ToString() + " Failed";
			GUIManager.Instance.LevelFailure.SetActive(true);
		    GUIManager.Instance.audio.PlayOneShot(GUIManager.Instance.audioloose);
			GoogleAnalytics.instance.LogScreen("Level " + LevelManager.Instance.selectedLevel.LevelNo + " Failed");
			GUIManager.Instance.ScreenState = ScreenName.LevelFailed;
			GUIManager.Instance.StartCoroutine(GUIManager.Instance.InterstitialAdShow());
			
				SaveManager.setCrackerCount("Anar",GUIManager.Instance.AnarCnt);
				SaveManager.setCrackerCount("Laxmi",GUIManager.Instance.LaxmiCnt);
				SaveManager.setCrackerCount("Rocket",GUIManager.Instance.RocketCnt);
				SaveManager.setCrackerCount("Sutli",GUIManager.Instance.SutliCnt);
				SaveManager.setCrackerCount("Lad",GUIManager.Instance.LadCnt);
				
				GlobalDataManager.Instance.PostCrackersData();
				
				
				
                GUIManager.Instance.ResetLocalCount();
			
			ExitGamePlay();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	
	/// <summary>
	/// Counts down from timerResume once a second by restarting itself: starting at 3 it shows 3, 2
	/// and 1, and when the value reaches 0 the game resumes, about three seconds after the call.
	/// IsArcade is only passed along.
	/// </summary>
	public IEnumerator TimerResume(bool IsArcade)
	{
		try
		{
			GUIManager.Instance.PauseBg.SetActive(false);
			GUIManager.Instance.TimerAfterResume.gameObject.SetActive(true);
			GUIManager.Instance.TimerAfterResume.text = timerResume.ToString();
			
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
		
		yield return new WaitForSeconds(1);
		try
		{
			timerResume--;
			if(timerResume > 0)
			StartCoroutine(TimerResume(IsArcade));
			else
			{
				GUIManager.Instance.TimerAfterResume.gameObject.SetActive(false);
				GUIManager.Instance.PauseBg.SetActive(true);
				ResumeGame();
				GUIManager.Instance.ResumeScreen.SetActive(false);
			}
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
	/// <summary>
	/// Stops the three named coroutines first, so none spawns or ticks between the cleanup and this
	/// object's destruction.
	/// </summary>
	public void ExitGamePlay()
	{
		try
		{
		StopCoroutine("InstanciateBalloons");
		StopCoroutine("GenerateTargets");
		StopCoroutine("TimerDecrement");
		
		destroyAllBalloons();
		
		Object player = FindObjectOfType (typeof(PlayerManager));
	   	Destroy(((PlayerManager)player).gameObject); 
		
		Destroy(this.gameObject);
		}
		catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
	
}
