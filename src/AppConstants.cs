/*
 * Shared string keys for cars, levels, currency, first-run, sound and ad removal; IAPManager's
 * purchase handler writes a flag with PlayerPrefsX under RemoveAds.
 */
using UnityEngine;

/// <summary>
/// Only const members, read through the class name, so no scene instance is needed.
/// </summary>
public class AppConstants : MonoBehaviour {


	//defining constants to avoid the typing mistake
	public const string Car2= "car2", Car3 = "car3", Car4 = "car4",

                        Level2 = "level2", Level3 = "level3", 
	                    Level4 = "level4", Level5 = "level5",
	                    Level6 = "level6", Level7 = "level7", 
	                    Level8 = "level8", Level9 = "level9",
	                    Level10 = "level10", Currency = "currency",
			 		    Level_Currency = "level_Currency", IS_FIRST_TIME = "isFirstTime",
			 
			            Sound = "sound", RemoveAds = "removeAds";

}
