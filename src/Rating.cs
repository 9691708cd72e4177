using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stars shown on a level button: StarSprites[n] shows n stars.
/// </summary>
public class Rating : MonoBehaviour {
	public Image Stars;
	public Sprite[] StarSprites;

	public void SetStars(int Level){
		try{
			Stars.sprite = StarSprites[SaveManager.GetLevelStars(Level)];
		}catch(System.Exception ex){
			print(ex.ToString());
		}
	}
}
