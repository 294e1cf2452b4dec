// Stand-in for the ad service, which can't be had here: each call prints one line instead of showing an ad.
using System;

public static class AdsManager
{
	public static void ShowAd() => Console.WriteLine("ad: full-screen ad");
	public static void ShowBannerAd() => Console.WriteLine("ad: banner ad");
}
