// Stand-ins for the AdMob and Chartboost Android plug-ins (ad services, not rebuilt): each call
// prints one line that names it and what it was given.
using UnityEngine;

public enum AdMobAndroidAd { phone320x50, tablet468x60 }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static void init (string appId) { Host.Print ("AdMobAndroid.init(" + appId + ")"); }

	public static void createBanner (AdMobAndroidAd type, AdMobAdPlacement placement) { Host.Print ("AdMobAndroid.createBanner(" + type + ", " + placement + ")"); }
}

public static class ChartboostAndroid
{
	public static void init (string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
	{
		Host.Print ("ChartboostAndroid.init(" + appId + ", " + appSignature + ", " + shouldRequestInterstitialsInFirstSession + ")");
	}

	public static void cacheInterstitial (string location) { Host.Print ("ChartboostAndroid.cacheInterstitial(" + location + ")"); }

	public static void showInterstitial (string location) { Host.Print ("ChartboostAndroid.showInterstitial(" + location + ")"); }
}
