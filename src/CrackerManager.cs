using UnityEngine;
using System.Collections;

/// <summary>
/// One rising cracker. It starts at a random x, is tappable until it bursts, and leaves the scene at the
/// top of the screen. CrossSign is the child shown on a wrong tap.
/// </summary>
public class CrackerManager : MonoBehaviour {
	public CrackerColors CrackerColorsForSelection;
	public GameObject CrossSign;
	public bool TapFlag = true;

	void Start () {
		try{
			transform.position = new Vector3(Random.Range(-4f, 4f), transform.position.y, 0);
		}catch(System.Exception ex){
			print(ex.ToString());
		}
	}

	void Update () {
		try{
			if(transform.position.y > 6)
				Destroy(gameObject);
		}catch(System.Exception ex){
			print(ex.ToString());
		}
	}

	/// <summary>
	/// Bursts the cracker: the particle and the burst sound, one more of its firework type counted for
	/// the round, then the cracker is destroyed. Colours come in blocks of five per type.
	/// </summary>
	public IEnumerator DestroyCrackerParticle(){
		try{
			TapFlag = false;
			GUIManager.Instance.ShowParticle(transform.position);
			GUIManager.Instance.audio.PlayOneShot(GUIManager.Instance.audio3);
			switch(((int)CrackerColorsForSelection - 1) / 5){
			case 0:
				GUIManager.Instance.AnarCnt++;
				break;
			case 1:
				GUIManager.Instance.LadCnt++;
				break;
			case 2:
				GUIManager.Instance.LaxmiCnt++;
				break;
			case 3:
				GUIManager.Instance.RocketCnt++;
				break;
			default:
				GUIManager.Instance.SutliCnt++;
				break;
			}
		}catch(System.Exception ex){
			print(ex.ToString());
		}
		yield return null;
		Destroy(gameObject);
	}
}
