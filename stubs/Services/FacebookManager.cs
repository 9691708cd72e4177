// Stand-in for the Facebook sign-in and share service: no one signs in and nothing is posted. It answers
// at once, as the service's callback would, with the outcome that Posts sets (false: refused).
public class FacebookManager {
	public static readonly FacebookManager Instance = new FacebookManager();
	public bool Posts;

	public void LoginAndPostFeed() { GUIManager.Instance.ShowFacebookMessage(Posts); }
}
