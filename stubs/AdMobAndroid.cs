// Stand-in for the AdMob Android ad plug-in: there is no ad network here, so each call prints one line
// and no interstitial is ever ready.
using System;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { top }

public static class AdMobAndroid
{
	public static void init(string publisherId) { Console.WriteLine("ad: init " + publisherId); }

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Console.WriteLine("ad: createBanner " + type + " " + placement); }

	public static void hideBanner(bool shouldHide) { Console.WriteLine("ad: hideBanner " + shouldHide); }

	public static void requestInterstital(string unitId) { Console.WriteLine("ad: requestInterstital " + unitId); }

	public static bool isInterstitalReady()
	{
		Console.WriteLine("ad: isInterstitalReady false");
		return false;
	}

	public static void displayInterstital() { Console.WriteLine("ad: displayInterstital"); }
}
