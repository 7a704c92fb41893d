/*
 * Stores flags in PlayerPrefs as 1 or 0. getBool writes the default when a key is missing. On the
 * first run, initialize marks blockS1 cleared and bgm on; later runs copy the saved bgm into
 * opControl.bgm.
 */
using UnityEngine;

public static class saveload {

	public static void setBool (string key, bool b){
		if(b){
			PlayerPrefs.SetInt (key, 1);
		}else{
			PlayerPrefs.SetInt (key, 0);
		}
	}

	public static bool getBool (string key, bool initializeBool = false){
		if(! PlayerPrefs.HasKey (key)){
			setBool (key, initializeBool);
			return initializeBool;
		}
		// Any stored value other than 1 reads as false.
		if(PlayerPrefs.GetInt (key) == 1){
			return true;
		}else{
			return false;
		}
	}
	public static void initialize(){
		if(! PlayerPrefs.HasKey ("first")){
			setBool("first",true);
			setBool("blockS1",true);
			setBool("bgm",true);
		}else{
			opControl.bgm = getBool("bgm",true);
		}
		PlayerPrefs.Save();
	}

	public static void clearStage(string stage){
		setBool(stage,true);
		PlayerPrefs.Save();
	}
	public static bool clearCheck (string stage){
		return getBool(stage,false);
	}
	public static void save(){
		PlayerPrefs.Save();
	}
}
