using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one arcade round, as GameManager runs a level: random crackers rise until the clock runs out or
/// the last life is lost (ArcadeInputManager takes the lives). Each good tap bursts its cracker and
/// scores a point; the end screen shows the score and the highest score, kept across restarts.
/// </summary>
public class ArcadeGameMAnager : MonoBehaviour {
	private static int instances = 0;
	private static ArcadeGameMAnager myInstance = null;

	public Transform[] PrefabOfBalloons;
	public int timer = 60;
	private int timerResume;

	public static ArcadeGameMAnager Instance {
		get {
			if( myInstance == null ) {
				myInstance = FindObjectOfType(typeof(ArcadeGameMAnager)) as ArcadeGameMAnager;
			}
			return myInstance;
		}
	}

	public IEnumerator DisableNewYearEffects()
	{
		yield return new WaitForSeconds(2);
		try
		{
			GUIManager.Instance.FireWorksArcade.SetActive(false);
			GUIManager.Instance.NewYearImageArcade.SetActive(false);
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	void Start () {
		try
		{
			instances++;
			if(instances > 1)
			{
				Debug.Log("Warning: There are more than one ArcadeGameMAnager at the level");
			}
			else
			{
				myInstance = this;
			}
			// A random background; the third shows the New Year effects for 2 seconds.
			SpriteRenderer ImageToShow = (SpriteRenderer)GUIManager.Instance.ArcadeGameBackground.GetComponent("SpriteRenderer");
			int RandomVal = Random.Range(0, 3);
			ImageToShow.sprite = GUIManager.Instance.Backgrounds[RandomVal];
			GUIManager.Instance.FireWorksArcade.SetActive(RandomVal == 2);
			GUIManager.Instance.NewYearImageArcade.SetActive(RandomVal == 2);
			if(RandomVal == 2)
				StartCoroutine(DisableNewYearEffects());
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	public void StartGame()
	{
		try
		{
			timerResume = 3;
			GUIManager.Instance.ArcadeScore = 0;
			GUIManager.Instance.ArcadeScr.text = "0";
			GUIManager.Instance.LandingScreen.SetActive(false);
			StartCoroutine("TimerDecrement");
			StartCoroutine("InstanciateBalloons");
			GoogleAnalytics.instance.LogScreen("Arcade Started");
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Shows mm:ss, waits a second and counts down; at zero the round ends.
	/// </summary>
	IEnumerator TimerDecrement()
	{
		try
		{
			GUIManager.Instance.ArcadeTimerText.text = (timer / 60).ToString("D2") + ":" + (timer % 60).ToString("D2");
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
		yield return new WaitForSeconds(1);
		try
		{
			timer--;
			if(timer > 0)
				StartCoroutine("TimerDecrement");
			else
				LevelFailed();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Spawns a random cracker, Plastic ones among them, every second until stopped by name.
	/// </summary>
	IEnumerator InstanciateBalloons()
	{
		yield return new WaitForSeconds(1);
		try
		{
			Instantiate(PrefabOfBalloons[Random.Range(0, PrefabOfBalloons.Length)]);
			StartCoroutine("InstanciateBalloons");
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Any cracker that is not Plastic scores, whatever its colour. Taps with TapFlag unset are ignored.
	/// </summary>
	public void DestroyBalloonAndCheckLevelCompletion(CrackerColors ballonColor, CrackerManager BalloonObject)
	{
		try
		{
			if(!BalloonObject.TapFlag)
				return;
			BalloonObject.StopAllCoroutines();
			BalloonObject.StartCoroutine(BalloonObject.DestroyCrackerParticle());
			GUIManager.Instance.ArcadeScore++;
			GUIManager.Instance.ArcadeScr.text = GUIManager.Instance.ArcadeScore.ToString();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Ends the round, from the clock or the last life: the end screen with the score and the highest
	/// score (GoodJobArcade shows on a new highest), then the counts are saved and posted as a level's are.
	/// </summary>
	public void LevelFailed()
	{
		try
		{
			int HighestScore = PlayerPrefs.GetInt("ArcadeHighestScore");
			GUIManager.Instance.GoodJobArcade.gameObject.SetActive(GUIManager.Instance.ArcadeScore > HighestScore);
			if(GUIManager.Instance.ArcadeScore > HighestScore)
			{
				HighestScore = GUIManager.Instance.ArcadeScore;
				PlayerPrefs.SetInt("ArcadeHighestScore", HighestScore);
			}
			GUIManager.Instance.ArcadeLvlCompletionScr.text = GUIManager.Instance.ArcadeScore.ToString();
			GUIManager.Instance.ArcadeHighestScore.text = HighestScore.ToString();
			GUIManager.Instance.ArcadeInGame.SetActive(false);
			GUIManager.Instance.ArcadeLevelFailure.SetActive(true);
			GUIManager.Instance.audio.PlayOneShot(GUIManager.Instance.audioloose);
			GUIManager.Instance.ScreenState = ScreenName.ArcadeEnd;
			InterstitialAdManager.Instance.ShowBannerAd();
			GoogleAnalytics.instance.LogScreen("Arcade Ended");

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
	/// Stops the clock and the spawning and sleeps every cracker.
	/// </summary>
	public void PauseGame()
	{
		try
		{
			StopCoroutine("TimerDecrement");
			StopCoroutine("InstanciateBalloons");
			timerResume = 3;
			foreach(Object obj in FindObjectsOfType(typeof(CrackerManager)))
			{
				((CrackerManager)obj).rigidbody2D.Sleep();
			}
			GUIManager.Instance.ArcadeResumeScreen.SetActive(true);
			GUIManager.Instance.ArcadeInGame.SetActive(false);
			InterstitialAdManager.Instance.ShowBannerAd();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	// The state returns to ArcadeInGame, so the back key and an app pause pause the round again.
	void ResumeGame()
	{
		try
		{
			StartCoroutine("TimerDecrement");
			StartCoroutine("InstanciateBalloons");
			foreach(Object obj in FindObjectsOfType(typeof(CrackerManager)))
			{
				((CrackerManager)obj).rigidbody2D.WakeUp();
			}
			GUIManager.Instance.ArcadeInGame.SetActive(true);
			GUIManager.Instance.ArcadeResumeScreen.SetActive(false);
			GUIManager.Instance.ScreenState = ScreenName.ArcadeInGame;
			InterstitialAdManager.Instance.HideBannerAd();
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Shows 3, 2, 1 at one-second steps and resumes play after the last one.
	/// </summary>
	public IEnumerator TimerResume(bool IsArcade)
	{
		try
		{
			GUIManager.Instance.PauseBgArcade.SetActive(false);
			GUIManager.Instance.TimerAfterResumeArcade.gameObject.SetActive(true);
			GUIManager.Instance.TimerAfterResumeArcade.text = timerResume.ToString();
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
				GUIManager.Instance.TimerAfterResumeArcade.gameObject.SetActive(false);
				GUIManager.Instance.PauseBgArcade.SetActive(true);
				ResumeGame();
			}
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Stops the clock and the spawning, then destroys the crackers and this manager.
	/// </summary>
	public void ExitGamePlay()
	{
		try
		{
			StopCoroutine("TimerDecrement");
			StopCoroutine("InstanciateBalloons");
			foreach(Object obj in FindObjectsOfType(typeof(CrackerManager)))
			{
				Destroy(((CrackerManager)obj).gameObject);
			}
			Destroy(this.gameObject);
		}catch(System.Exception ex)
		{
			print(ex.ToString());
		}
	}
}
