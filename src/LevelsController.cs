/*
 * Runs one gameplay level. On load it activates the saved level object, copies its wave, timing
 * and reward data into local counters, places the player and shows only the first wave. During
 * play, Invoke-driven count-down or count-up loops lower the star rating at two time thresholds.
 * checkIsLevelComplete advances waves, and the static isGameOver and isLevelComplete flags stop
 * the loops.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsController : MonoBehaviour {

	public bool isClearPlayerPrefs;
	public GameObject[] levels;
	public Sprite[] gunsScope;
	public UIController _UIController;
	public PlayerWeapons player;
	[HideInInspector]
	public int levelsWave;
	[HideInInspector]
	public int wavesEnemy;
	[HideInInspector]
	public int levelsFriendly;
	[HideInInspector]
	public int levelsTime;
	[HideInInspector]
	public int levelsStar = 3;
	[HideInInspector]
	public int levelsMin3StarTime;
	[HideInInspector]
	public int levelsMin2StarTime;
	[HideInInspector]
	public int levelsBullet;
	[HideInInspector]
	public int levelsHeadshot;
	[HideInInspector]
	public int levelsReward;
	[HideInInspector]
	public Level currentLevel;
	public GameObject ourPlayer;
	public static LevelsController instence;
	public static bool isGameOver;
	public static bool isLevelComplete;
	static int rateusCount = 0;
	// Use this for initialization
	void Awake () {
		instence = gameObject.GetComponent<LevelsController> ();
		// If set in the Inspector, all saved progress is wiped first, so the reads below see their
		// defaults: gun 1 and level 0.
		if(isClearPlayerPrefs){
			PlayerPrefs.DeleteAll ();
		}
		player.firstWeapon = PrefsManager.getSelectedGun ();
		player.ZoomImage.GetComponent<Image> ().sprite = gunsScope [PrefsManager.getSelectedGun ()];
		for (int i = 0; i < levels.Length; i++) {
			levels [i].SetActive (false);
		}
		// The saved level index must lie within levels, and only that level object stays active.
		levels [PrefsManager.getCurrentLevel ()].SetActive (true);
		currentLevel = levels [PrefsManager.getCurrentLevel ()].GetComponent<Level> ();
		levelsWave = 0;
		levelsStar = 3;
		// Only the first wave's enemy count is loaded here, and later waves load theirs in
		// checkIsLevelComplete. Friendlies are summed across every wave up front.
		wavesEnemy = currentLevel.levelsWave [levelsWave].levelsEnemy;
		for (int i = 0; i < currentLevel.levelsWave.Length; i++) {
			levelsFriendly += currentLevel.levelsWave[i].levelsFriendly;
		}
		levelsTime = currentLevel.levelTime;
		levelsMin3StarTime = currentLevel.time3Star;
		levelsMin2StarTime = currentLevel.time2Star;
		levelsReward = currentLevel.cashFor1Star;
		ourPlayer.transform.root.transform.rotation = currentLevel.playerStartPosition.rotation;
		ourPlayer.transform.position = currentLevel.playerStartPosition.position;
		for (int i = 0; i < currentLevel.levelsWave.Length; i++) {
			currentLevel.levelsWave[i].waveParent.SetActive (false);
		}
		currentLevel.levelsWave[levelsWave].waveParent.SetActive (true);
	}
	/// <summary>
	/// The flags are static and outlive this object, so they are cleared each time it is enabled.
	/// </summary>
	void OnEnable(){
		isGameOver = false;
		isLevelComplete = false;
	}
	void Start () {
		_UIController.showStartLevel (currentLevel.LevelStartMessage);
	}
	public void levelsCountDownTime(){
		// Checked before the timer step, so a rating at zero ends the level at once. Example with
		// levelTime 60, time3Star 40 and time2Star 20: stars drop to 2 when 40 seconds remain, to
		// 1 at 20, and the level fails at 0.
		if(levelsStar <=0 ){
			_UIController.GameOver ("Try Not To Hit Freindly");
			isGameOver = true;
			return;
		}
		if (levelsTime > 0 && !isLevelComplete && !isGameOver) {
			if(levelsTime == levelsMin3StarTime ){
				levelsStar--;
			}else if(levelsTime == levelsMin2StarTime){
				levelsStar = 1;
			}
			levelsTime--;
			Invoke ("levelsCountDownTime", 1f);
		} else if(levelsTime <= 0 && !isLevelComplete && !isGameOver){
			_UIController.GameOver ("You Need To Be More Fast");
			isGameOver = true;
		}
	}
	/// <summary>
	/// Counts up with no upper limit and tests the same thresholds against elapsed seconds. For
	/// example, with time3Star 30 the rating drops to 2 after 30 seconds. It stops only when a flag
	/// is set.
	/// </summary>
	public void CountLevelsTime(){
		if (!isLevelComplete && !isGameOver) {
			if(levelsTime == levelsMin3StarTime ){
				levelsStar--;
			}else if(levelsTime == levelsMin2StarTime){
				levelsStar = 1;
			}
			levelsTime++;
			Invoke ("CountLevelsTime", 1f);
		}
	}
	public void checkIsLevelComplete(){
		// Acts only once the current wave's count is zero or less. Example: with headShotCount 5
		// and 3 headshots after the last wave, the message asks for 2 more.
		if(wavesEnemy <= 0){
			levelsWave++;
			if (levelsWave == currentLevel.levelsWave.Length) {
				if(currentLevel.headShotCount - levelsHeadshot <= 0){
					LevelComplete ();
				}else{
					_UIController.GameOver ("Take " + (currentLevel.headShotCount - levelsHeadshot) +" Enemy With Headshot");
				}
			} else {
				currentLevel.levelsWave [levelsWave].waveParent.SetActive (true);
				wavesEnemy = currentLevel.levelsWave [levelsWave].levelsEnemy;
			}

		}
	}
	void LevelComplete(){
		// The flag is set at once so the timer loops stop, while the completion screen waits 1.5
		// seconds.
		isLevelComplete = true;
		Invoke ("setLevelComplete",1.5f);
	}
	void setLevelComplete(){
		if (AddsManager.Instance) {
			RateUS_Popup.instance.CheckRateUS ();
		}
		_UIController.LevelComplete ();
	}
	public void LevelFaild(){
		isGameOver = true;
		Invoke ("setLevelFaild",0.5f);
	}
	void setLevelFaild(){
		_UIController.GameOver ("Next Time Be Ready");
	}
}
