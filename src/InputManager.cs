using UnityEngine;

/// <summary>
/// Reads the taps and the back key of a level round, as ArcadeInputManager does for arcade, and hands
/// each tapped cracker to GameManager.
/// </summary>
public class InputManager : MonoBehaviour {
	public LayerMask UIMask = -1, BalloonMask = -1;
	RaycastHit2D hit;
	Vector3 inputPos;

	void Update () {
		try{
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if(GUIManager.Instance.ScreenState == ScreenName.InGame){
					GUIManager.Instance.UIInGamePauseTapped();
				}else if(GUIManager.Instance.ScreenState == ScreenName.ResumeScreen){
					GUIManager.Instance.TimerAfterResume.gameObject.SetActive(false);
					GUIManager.Instance.PauseBg.SetActive(true);
					GUIManager.Instance.UIExitOnResumeTapped();
				}
			} else if (Input.GetMouseButtonDown (0)) {
				inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				inputPos.z = 0;
				// UI first, as in arcade; taps on crackers are ignored while paused.
				hit = Physics2D.Raycast(inputPos, new Vector2(0.0f,0.0f), 0.1f, UIMask);
				if(hit.collider != null){
					GUIManager.Instance.ButtonDown(hit.transform);
				}else{
					hit = Physics2D.Raycast(inputPos, new Vector2(0.0f,0.0f), 0.1f, BalloonMask);
					if(hit.collider != null && !GUIManager.Instance.Paused){
						CrackerManager cMan = (CrackerManager)hit.transform.gameObject.GetComponent(typeof(CrackerManager));
						GameManager.Instance.DestroyBalloonAndCheckLevelCompletion(cMan.CrackerColorsForSelection, cMan);
					}
				}
			}
		}catch(System.Exception ex){
			print(ex.ToString());
		}
	}
}
