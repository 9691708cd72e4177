/*
 * Turns each frame's Escape key or left click into arcade game actions through the GUI and game
 * managers. Escape is routed by the current screen state. A click is raycast first against UI
 * layers, then against balloon layers. UI hits become button presses. Balloon hits, while
 * unpaused, either pop the balloon or cost a life. Exceptions are printed instead of propagated.
 */
using UnityEngine;

public class ArcadeInputManager : MonoBehaviour {
	public LayerMask UIMask = -1, BalloonMask = -1;
	RaycastHit2D hit;
	Vector3 inputPos;
	Transform button;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		try{
			GetClicks();
		}catch(System.Exception ex){
			print(ex.ToString());
		}
    }
	void GetClicks(){
		try{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(GUIManager.Instance.ScreenState == ScreenName.ArcadeEnd){
				GUIManager.Instance.UILandingScreenShow();
			}else if(GUIManager.Instance.ScreenState == ScreenName.ArcadeInGame){
				GUIManager.Instance.UIInGamePauseTappedArcade();
			}else if(GUIManager.Instance.ScreenState == ScreenName.ArcadeResume){
				GUIManager.Instance.TimerAfterResumeArcade.gameObject.SetActive(false);
				GUIManager.Instance.PauseBgArcade.SetActive(true);
				GUIManager.Instance.UIExitOnResumeTappedArcade();
			}
		} else if (Input.GetMouseButtonDown (0)) {
				inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Clearing z keeps the point on the 2D plane the colliders use.
				inputPos.z = 0;
				// A zero direction makes this a point test at the click position.
				hit = Physics2D.Raycast(inputPos, new Vector2(0.0f,0.0f), 0.1f, UIMask);
				if(hit.collider != null)
				{
					button = hit.transform;
					GUIManager.Instance.ButtonDown(button);
				}else{
					hit = Physics2D.Raycast(inputPos, new Vector2(0.0f,0.0f), 0.1f, BalloonMask);
					if(hit.collider != null)
					{
						if(!GUIManager.Instance.Paused){
							CrackerManager cMan = (CrackerManager)hit.transform.gameObject.GetComponent(typeof(CrackerManager));
							// A balloon tagged "Plastic" costs a life instead of popping.
							if(cMan.tag != "Plastic"){
								ArcadeGameMAnager.Instance.DestroyBalloonAndCheckLevelCompletion(cMan.CrackerColorsForSelection, cMan);
							}
							else{
								GUIManager.Instance.audio.PlayOneShot(GUIManager.Instance.audio1);
								cMan.CrossSign.SetActive(true);
								// With counter 3, icon ArcadeLife[2] is hidden and the counter
								// becomes 2; at 1, the level fails instead.
								if(GUIManager.Instance.ArcadeLifeCounter>1){
									GUIManager.Instance.ArcadeLife[GUIManager.Instance.ArcadeLifeCounter-1].enabled = false;
									GUIManager.Instance.ArcadeLifeCounter--;
								}else{
									GUIManager.Instance.ArcadeInGame.SetActive(false);
									ArcadeGameMAnager.Instance.LevelFailed();
								}
							}
						}
						button = null;
					}
					else{
						button = null;
					}
				}
	    	}else if(Input.GetMouseButtonUp(0) && button != null){
			}
		}catch(System.Exception ex){
			print(ex.ToString());
		}
	}
	
}
