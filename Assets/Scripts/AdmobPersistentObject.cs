/*
 * Reads the Android display metrics through JNI at start, works out the screen size in inches and
 * writes every raw value to a debug text mesh, then starts an AdMob banner. The banner step
 * depends on two earlier results. One is the store name and per-store AdMob IDs that
 * GlobalSettingsAndVariables writes into PlayerPrefs. The other is the heightInches value Start
 * computes just before calling it.
 */
using UnityEngine;

[System.Serializable]
public class AdmobPersistentObject : MonoBehaviour
{
	public TextMesh debugText;
	/// <summary>
	/// Set by Start from the physical display; CreateAdBanner compares it with 5 inches to pick the
	/// banner size.
	/// </summary>
	public float widthInches ;
	public float heightInches ;
	public void Start ()
	{
		AndroidJavaClass thePlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaClass theDisplayMetrics = new AndroidJavaClass("android.util.DisplayMetrics");
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
		AndroidJavaObject activity = thePlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject windowManager = activity.Call<AndroidJavaObject>("getWindowManager");
		AndroidJavaObject defaultDisplay = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
		defaultDisplay.Call("getMetrics", displayMetrics);
		 //find valid metrics
		
		var localDensity  = displayMetrics.Get<float>("density");
		var densityType  = displayMetrics.Get<int>("densityDpi");
		var heightPixels = displayMetrics.Get<int>("heightPixels");
		var widthPixels = displayMetrics.Get<int>("widthPixels");
		var scaledDensity = displayMetrics.Get<float>("scaledDensity");
		var xdpi = displayMetrics.Get<float>("xdpi");
		var ydpi = displayMetrics.Get<float>("ydpi");
		
		// xdpi and ydpi are physical pixels per inch on each axis, so 1920 pixels at 480 dpi gives
		// 4 inches.
		widthInches = widthPixels / xdpi; // width in inches
		heightInches = heightPixels / ydpi; // height in inches
		
		debugText.text = 
		
		"android.util.DisplayMetrics" +
		"\nDensity: " + localDensity + 
		"\nDensityDPI: " + densityType +
		"\nHeightPixels: " + heightPixels + 
		"\nWidthPixels: " + widthPixels +
		"\nScaledDensity: " + scaledDensity + 
		"\nXDPI: " + xdpi +
		"\nYDPI: " + ydpi +
		"\n." + 
		"widthInches: " + widthInches +
		"\nheightInches: " + heightInches +
		"";		
		
		CreateAdBanner();
	}
	
	public void CreateAdBanner ()
	{
		Debug.Log ("################ admob CreateAdBanner() called");

		// Only the six store names tested here run init; any other stored name skips init but
		// still goes on to create a banner.
		if (PlayerPrefs.GetString ("appstore") == "google")
				AdMobAndroid.init (PlayerPrefs.GetString ("googlePlay_admobID"));
		
		else if (PlayerPrefs.GetString ("appstore") == "amazon")
				AdMobAndroid.init (PlayerPrefs.GetString ("amazon_admobID"));
		
		else if (PlayerPrefs.GetString ("appstore") == "slideme")
				AdMobAndroid.init (PlayerPrefs.GetString ("slideme_admobID"));
		
		else if (PlayerPrefs.GetString ("appstore") == "opera")
				AdMobAndroid.init (PlayerPrefs.GetString ("opera_admobID"));
		
		else if (PlayerPrefs.GetString ("appstore") == "samsung")
				AdMobAndroid.init (PlayerPrefs.GetString ("samsung_admobID"));
		
		else if (PlayerPrefs.GetString ("appstore") == "mobango")
				AdMobAndroid.init (PlayerPrefs.GetString ("mobango_admobID"));

		// A display under 5 inches tall, such as 4, gets the 320x50 phone banner; 5 inches or more
		// gets the 468x60 tablet banner.
		if (heightInches < 5)
				AdMobAndroid.createBanner (AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
		else
				AdMobAndroid.createBanner (AdMobAndroidAd.tablet468x60, AdMobAdPlacement.BottomCenter);
	}
}
