// A plain stand-in for the game's ad service (AdMob banner and interstitial, Unity Ads), which cannot be
// had here: it records which ad was asked for and shows none.
public class Ads
{
	public static Ads instance = new Ads();
	public string lastAsked;

	public void ShowAdmobBannerAd() { lastAsked = "banner"; }
	public void ShowAdmobInterstitialAd() { lastAsked = "interstitial"; }
	public void ShowUnityAd() { lastAsked = "unity"; }
}
