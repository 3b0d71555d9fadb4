/*
 * Static wrapper over PlayerPrefs holding all saved progress: per-level stars, best times and
 * statuses, cash, current level, weapon selection and unlocks, and grenades. Keys are built by
 * concatenation, so level 2's stars live under Level2Stars, and every setter calls Save so each
 * change is written at once.
 */
using UnityEngine;

public class PrefsManager : MonoBehaviour {
	/// <summary>
	/// Status values compared against stored strings. They are mutable static fields, so changing
	/// one at runtime affects every comparison.
	/// </summary>
	public static string locked = "Locked";
	public static string unLocked = "Unlocked";
	public static string completed = "Completed";
	public static string yes = "Yes";
	public static string no = "No";
	public static void setLevelsStars(int level,int stars){
		PlayerPrefs.SetInt ("Level" + level +"Stars",stars);
		PlayerPrefs.Save ();
	}
	public static int getLevelsStars(int level){
		return PlayerPrefs.GetInt ("Level" + level +"Stars",0);
	}
	public static void setLevelBestTime(int level, int second){
		PlayerPrefs.SetInt ("Level" + level +"BestTime", second);
		PlayerPrefs.Save ();
	}
	public static int getLevelBestTime(int level){
		return PlayerPrefs.GetInt ("Level" + level +"BestTime",0);
	}
	public static void setFirstTimePlay(string status){
		PlayerPrefs.SetString ("FirstTimePlayer",status);
		PlayerPrefs.Save ();
	}
	public static string getFirstTimePlay(){
		return PlayerPrefs.GetString ("FirstTimePlayer");

	}
	/// <summary>
	/// Adds amount to the stored total, so negative amounts spend cash. For example, 5000 and then
	/// -300 leaves 4700.
	/// </summary>
	public static void setTotalCash(int amount){
		PlayerPrefs.SetInt ("PlayerTotalCash",getTotalCash() + amount);
		PlayerPrefs.Save ();
	}
	public static int getTotalCash(){
		return PlayerPrefs.GetInt ("PlayerTotalCash");
	}
	public static void setCurrentLevel(int index){
		PlayerPrefs.SetInt ("CurrentLevel",index);
		PlayerPrefs.Save ();
	}
	public static int getCurrentLevel(){
		return PlayerPrefs.GetInt ("CurrentLevel");
	}
	public static void setLevelCompleteStatus(int index, string status){
		PlayerPrefs.SetString("Level" + index + "CompleteStatus", status);
		PlayerPrefs.Save ();
	}
	public static string getLevelCompleteStatus(int index){
		// Returns the string Null when no status has been saved for that index.
		return PlayerPrefs.GetString("Level" + index + "CompleteStatus", "Null");
	}
	public static void setCurrentLevelStatus(int index, string status){
		PlayerPrefs.SetString("CurrentLevel" + index + "Status", status);
		PlayerPrefs.Save ();
	}
	public static string getCurrentLevelStatus(int index){
		// The index and Status suffix keep this key apart from CurrentLevel, which holds the level
		// number.
		return PlayerPrefs.GetString("CurrentLevel" + index + "Status");
	}
	public static void setSelectedGun(int index){
		PlayerPrefs.SetInt ("SelectedGun",index);
		PlayerPrefs.Save ();
	}
	public static int getSelectedGun(){
		// Defaults to gun 1 when nothing is saved.
		return PlayerPrefs.GetInt ("SelectedGun" ,1);
	}
	public static void setGunStatus(int gunID, string status){
		PlayerPrefs.SetString ("SetGun" + gunID + "Status", status);
		PlayerPrefs.Save ();
	}
	public static string getGunStatus(int gunID){
		return PlayerPrefs.GetString ("SetGun" + gunID + "Status");
	}
	public static void setSelectedSecondary(int index){
		PlayerPrefs.SetInt ("SelectedSecondaryGun",index);
		PlayerPrefs.Save ();
	}
	public static int getSelectedSecondary(){
		return PlayerPrefs.GetInt ("SelectedSecondaryGun" ,0);
	}
	public static void setSecondaryStatus(int gunID, string status){
		PlayerPrefs.SetString ("SetSecondary" + gunID + "Status", status);
		PlayerPrefs.Save ();
	}
	public static string getSecondaryStatus(int gunID){
		return PlayerPrefs.GetString ("SetSecondary" + gunID + "Status");
	}
	public static void setGrenadesAmount(int amount){
		// Adds to the current count, which reads as 3 when unset. For example,
		// setGrenadesAmount(2) on fresh prefs stores 5.
		PlayerPrefs.SetInt ("Grenades", getGrenadesAmount () + amount);
		PlayerPrefs.Save ();
	}
	public static int getGrenadesAmount(){
		return PlayerPrefs.GetInt ("Grenades",3);
	}
}
