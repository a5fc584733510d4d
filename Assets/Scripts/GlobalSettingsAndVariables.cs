/*
 * Copies the values set in the inspector into PlayerPrefs during Awake so that other scripts can
 * read them by key. The store enum's name goes under "appstore", and each ID, signature and link
 * goes under a key equal to its field name. AdmobPersistentObject, ChartboostPersistentObject and
 * MainGame read these keys and compare "appstore" against lowercase names such as "google" and
 * "amazon". Running in Awake puts the values in place before Start methods of objects loaded in
 * the same scene read them.
 */
using UnityEngine;

[System.Serializable]
public class GlobalSettingsAndVariables : MonoBehaviour
{
	/// <summary>
	/// Readers recognize only member names equal to the strings they test, such as google; any
	/// other name falls through every check.
	/// </summary>
	public AppStores appstore ;
	
	// Admob
	public string googlePlay_admobID ;
	public string amazon_admobID ;
	public string ios_admobID ;
	public string slideme_admobID ;
	public string opera_admobID ;
	public string samsung_admobID ;
	public string mobango_admobID ;

	//Chartboost	
	public string googlePlay_chartboostID ;
	public string googlePlay_chartboostAppSignature ;
	public string amazon_chartboostID ;
	public string amazon_chartboostAppSignature ;
	public string ios_chartboostID ;
	public string ios_chartboostAppSignature ;
	public string slideme_chartboostID ;
	public string slideme_chartboostAppSignature ;
	public string opera_chartboostID ;
	public string opera_chartboostAppSignature ;
	public string samsung_chartboostID ;
	public string samsung_chartboostAppSignature ;
	public string mobango_chartboostID ;
	public string mobango_chartboostAppSignature ;
	
	//more games page link
	public string  moreGamesPage_googlePlay = "";
	public string  moreGamesPage_amazon = "";
	public string  moreGamesPage_ios = "";
	public string  moreGamesPage_slideme = "";
	public string  moreGamesPage_opera = "";
	public string  moreGamesPage_samsung = "";
	public string  moreGamesPage_mobango = "";
	
	// rate game link
	public string  rateGameLink_googlePlay = "";
	public string  rateGameLink_amazon = "";
	public string  rateGameLink_ios = "";
	public string  rateGameLink_slideme = "";
	public string  rateGameLink_opera = "";
	public string  rateGameLink_samsung = "";
	public string  rateGameLink_mobango = "";
	
	public void Awake ()
	{
		// ToString gives the enum member's name, which becomes the stored "appstore" value.
		PlayerPrefs.SetString ("appstore", appstore.ToString());
		Debug.Log (PlayerPrefs.GetString ("appstore"));


		// Every key is rewritten on each Awake, so changed inspector values replace the saved ones
		// on the next run.
		PlayerPrefs.SetString ("googlePlay_admobID", googlePlay_admobID);
		PlayerPrefs.SetString ("amazon_admobID", amazon_admobID);
		PlayerPrefs.SetString ("ios_admobID", ios_admobID);
		PlayerPrefs.SetString ("slideme_admobID", slideme_admobID);
		PlayerPrefs.SetString ("opera_admobID", opera_admobID);
		PlayerPrefs.SetString ("samsung_admobID", samsung_admobID);
		PlayerPrefs.SetString ("mobango_admobID", mobango_admobID);
		
		// Each store gets an ID key and a signature key, which ChartboostPersistentObject passes
		// together to init.
		PlayerPrefs.SetString ("googlePlay_chartboostID", googlePlay_chartboostID);
		PlayerPrefs.SetString ("googlePlay_chartboostAppSignature", googlePlay_chartboostAppSignature);
		PlayerPrefs.SetString ("amazon_chartboostID", amazon_chartboostID);
		PlayerPrefs.SetString ("amazon_chartboostAppSignature", amazon_chartboostAppSignature);
		PlayerPrefs.SetString ("ios_chartboostID", ios_chartboostID);
		PlayerPrefs.SetString ("ios_chartboostAppSignature", ios_chartboostAppSignature);
		PlayerPrefs.SetString ("slideme_chartboostID", slideme_chartboostID);
		PlayerPrefs.SetString ("slideme_chartboostAppSignature", slideme_chartboostAppSignature);
		PlayerPrefs.SetString ("opera_chartboostID", opera_chartboostID);
		PlayerPrefs.SetString ("opera_chartboostAppSignature", opera_chartboostAppSignature);
		PlayerPrefs.SetString ("samsung_chartboostID", samsung_chartboostID);
		PlayerPrefs.SetString ("samsung_chartboostAppSignature", samsung_chartboostAppSignature);
		PlayerPrefs.SetString ("mobango_chartboostID", mobango_chartboostID);
		PlayerPrefs.SetString ("mobango_chartboostAppSignature", mobango_chartboostAppSignature);
		
		// OpenMoreGames and ShowRateGameLink in MainGame pass the matching store's link straight
		// to Application.OpenURL.
		PlayerPrefs.SetString ("moreGamesPage_googlePlay", moreGamesPage_googlePlay);
		PlayerPrefs.SetString ("moreGamesPage_amazon", moreGamesPage_amazon);
		PlayerPrefs.SetString ("moreGamesPage_ios", moreGamesPage_ios);
		PlayerPrefs.SetString ("moreGamesPage_slideme", moreGamesPage_slideme);
		PlayerPrefs.SetString ("moreGamesPage_opera", moreGamesPage_opera);
		PlayerPrefs.SetString ("moreGamesPage_samsung", moreGamesPage_samsung);
		PlayerPrefs.SetString ("moreGamesPage_mobango", moreGamesPage_mobango);
		
		PlayerPrefs.SetString ("rateGameLink_googlePlay", rateGameLink_googlePlay);
		PlayerPrefs.SetString ("rateGameLink_amazon", rateGameLink_amazon);
		PlayerPrefs.SetString ("rateGameLink_ios", rateGameLink_ios);
		PlayerPrefs.SetString ("rateGameLink_slideme", rateGameLink_slideme);
		PlayerPrefs.SetString ("rateGameLink_opera", rateGameLink_opera);
		PlayerPrefs.SetString ("rateGameLink_samsung", rateGameLink_samsung);
		PlayerPrefs.SetString ("rateGameLink_mobango", rateGameLink_mobango);
	}
}
