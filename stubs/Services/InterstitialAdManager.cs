// Stand-in for the ad service, not the ad network: no ad is fetched or shown. It keeps what the game
// asked for, so a run can see it.
using System.Collections.Generic;

public class InterstitialAdManager {
	public static readonly InterstitialAdManager Instance = new InterstitialAdManager();
	public List<string> Asked = new List<string>();

	public void RequestInterstitial() { Asked.Add("interstitial requested"); }
	public void ShowInterstitial() { Asked.Add("interstitial shown"); }
	public void ShowBannerAd() { Asked.Add("banner shown"); }
	public void HideBannerAd() { Asked.Add("banner hidden"); }
}
