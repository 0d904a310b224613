// Stand-ins for the two phone plug-ins: AdsManager (the ad service) and SocialNetworks (the phone's
// share sheet). They show nothing; each prints what it was asked to do.
using System;

public class AdsManager
{
	static AdsManager shared = new AdsManager();
	public static AdsManager SharedObject() { return shared; }
	public void ShowInterstitialAd() { Console.WriteLine("ad: interstitial asked for"); }
	public void HideBanner() { Console.WriteLine("ad: banner hidden"); }
}

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { Console.WriteLine("share: " + title + " " + url); }
}
