// Stand-ins for the ad services (Google Mobile Ads and Unity Ads): they show no ad, only print a line naming it.
using System;

public class GoogleMobileAdsDemoScript
{
	public static GoogleMobileAdsDemoScript instance = new GoogleMobileAdsDemoScript();
	public void ShowInterstitial() { Console.WriteLine("Google Mobile Ads stand-in: interstitial"); }
}

public static class UnityAdsHelper
{
	public static void ShowAd(string zone) { Console.WriteLine("Unity Ads stand-in: " + zone); }
}
