using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared by the menus: the game's car data (with the unlocks saved in PlayerPrefs), sounds and the
/// ad network's calls.
/// </summary>
public class CommonFunctions {
	// playercar00 .. playercar09
	public static int totalPlayerCars = 10;
	static Dictionary<string, string> gameDictionary = defaultData ();

	// Handling, speed and unlock value grow with the car number; only the first car starts unlocked.
	static Dictionary<string, string> defaultData ()
	{
		Dictionary<string, string> data = new Dictionary<string, string> ();
		for (int i = 0; i < totalPlayerCars; i++) {
			string car = "playercar" + i.ToString ("00");
			data [car + "handling"] = (50 + i * 5).ToString ();
			data [car + "speed"] = (40 + i * 5).ToString ();
			data [car + "unlockvalue"] = (i * 1000).ToString ();
			data [car + "locked"] = i == 0 ? "no" : "yes";
		}
		return data;
	}

	// the saved values over the defaults
	public static void getPlayerData ()
	{
		gameDictionary = defaultData ();
		foreach (string key in new List<string> (gameDictionary.Keys)) {
			if (PlayerPrefs.HasKey (key))
				gameDictionary [key] = PlayerPrefs.GetString (key);
		}
	}

	public static string getGameDictionaryData (string key)
	{
		return gameDictionary [key];
	}

	public static void changeGameDictionary (string key, string value)
	{
		gameDictionary [key] = value;
		PlayerPrefs.SetString (key, value);
	}

	// the whole number after the first start characters: ("playercar03", 9) gives 3
	public static int getLevelNumber (string name, int start)
	{
		return int.Parse (name.Substring (start));
	}

	public static void PlaySound (AudioSource source)
	{
		source.Play ();
	}

	public static void InitAds ()
	{
		AdNetwork.Configure ();
	}

	public static void LoadAds ()
	{
		AdNetwork.LoadBanner ();
	}

	public static void DestroyBannerAd ()
	{
		AdNetwork.RemoveBanner ();
	}

	public static void ShowFullScreenAd (string place)
	{
		AdNetwork.ShowFullScreen (place);
	}

	public static void ShowRewardedVideo ()
	{
		AdNetwork.ShowRewardedVideo ();
	}
}
