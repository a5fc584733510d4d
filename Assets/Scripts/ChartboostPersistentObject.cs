/*
 * Starts Chartboost with the ID and signature saved in PlayerPrefs for the current store, then
 * keeps an interstitial cached. Each ShowChartboostAd call shows one a second later. Every show is
 * followed by a fresh cache, and each level load caches again.
 */
using UnityEngine;

[System.Serializable]
public class ChartboostPersistentObject : MonoBehaviour
{
	public void Start ()
	{
		if (PlayerPrefs.GetString ("appstore") == "google")
				ChartboostAndroid.init (PlayerPrefs.GetString ("googlePlay_chartboostID"), PlayerPrefs.GetString ("googlePlay_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString ("appstore") == "amazon")
				ChartboostAndroid.init (PlayerPrefs.GetString ("amazon_chartboostID"), PlayerPrefs.GetString ("amazon_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString ("appstore") == "slideme")
				ChartboostAndroid.init (PlayerPrefs.GetString ("slideme_chartboostID"), PlayerPrefs.GetString ("slideme_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString ("appstore") == "opera")
				ChartboostAndroid.init (PlayerPrefs.GetString ("opera_chartboostID"), PlayerPrefs.GetString ("opera_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString ("appstore") == "samsung")
				ChartboostAndroid.init (PlayerPrefs.GetString ("samsung_chartboostID"), PlayerPrefs.GetString ("samsung_chartboostAppSignature"), true);
		else if (PlayerPrefs.GetString ("appstore") == "mobango")
				ChartboostAndroid.init (PlayerPrefs.GetString ("mobango_chartboostID"), PlayerPrefs.GetString ("mobango_chartboostAppSignature"), true);

		// Requests an interstitial ahead of the delayed show that follows.
		ChartboostAndroid.cacheInterstitial (null);

		ShowChartboostAd ();
	}
	
	public void OnLevelWasLoaded(int level)
	{
		ChartboostAndroid.cacheInterstitial (null);
	}

	public void ShowChartboostAd ()
	{
		// Invoke runs on scaled time, so while Time.timeScale is 0 this one-second delay does not
		// elapse.
		Invoke ("ShowChartboostAd_invoked", 1);
	}

	public void ShowChartboostAd_invoked ()
	{
		Debug.Log ("################ ShowChartboostAd_invoked() called");
		
		ChartboostAndroid.showInterstitial (null);
		// Caches again straight after showing so the next call also has an ad requested.
		ChartboostAndroid.cacheInterstitial (null);
	}
}
