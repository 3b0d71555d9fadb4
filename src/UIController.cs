/*
 * Drives the in-game HUD and the pause, game-over and level-complete dialogs, copying live values
 * from the LevelsController, player and weapon references into text and images every frame.
 * Buttons start the level timer for the level's mode, call AddsManager when one exists, save
 * progress through PrefsManager and load scenes. Pause, game over and level complete each schedule
 * timeZero one second later to stop time. Unpause and revive cancel that pending call and set
 * Time.timeScale back to 1, and the scene-changing buttons also reset it to 1. timeUsedBeforeVideo
 * builds up over revives and is added back when the level is completed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour {

    /// <summary>
    /// Switched on in Awake.
    /// </summary>
    public GameObject envoirment;

    public GameObject pauseDialog;
    public AudioSource source;
    public AudioClip clickSound;
    public Text playerHealthText;
    public Text ammoText;
    public Image playerHealthImage;
    public Text startLevelText;
    public Text hudWaveText;
    public Text hudHeadshotText;
    public Text hudEnemyText;
    public Text hudTimeText;

    public GameObject[] hudLevelStar;

    public Text gameOverMessage;
    public GameObject gameOverDialog;
    public GameObject levelCompleteDialog;
    public Text CashText;
    public Text headshotText;
    public Text usedTimeText;
    public GameObject[] playerLevelStar;

    public GameObject loading;
    public GameObject levelsStartDialog;

    public LevelsController _levelController;
    public FPSPlayer player;
    public PlayerWeapons playerWeapon;
    /// <summary>
    /// Assigned in Awake from this object's own UIController component.
    /// </summary>
    public static UIController instence;

    [HideInInspector]
    public int timeUsedBeforeVideo;
    [HideInInspector]
    public int bulletUsedBeforeVideo;
    public GameObject headShotEffect;
    public Slider sensitivitySlider;

    void Awake()
    {
        envoirment.SetActive(true);
        source.clip = clickSound;
        // Time.timeScale is global and outlasts scene loads, so this undoes a freeze left by a
        // dialog in an earlier scene.
        Time.timeScale = 1;
        instence = gameObject.GetComponent<UIController>();


    }

    void Update()
    {
        // The wave counter is shown plus one, so a stored 0 reads as 1.
        hudWaveText.text = (_levelController.levelsWave+1).ToString();
        hudEnemyText.text = (_levelController.wavesEnemy).ToString();
        playerHealthText.text = ((int)player.hitPoints).ToString();
        // Hit points are divided by 100 for the fill amount, which Unity clamps to the 0 to 1
        // range.
        playerHealthImage.GetComponent<Image>().fillAmount =player.hitPoints / 100 ;
        // Shown as bullets left, then a slash, then bulletsToReload.
        ammoText.text = playerWeapon.CurrentWeaponBehaviorComponent.bulletsLeft + "/" + playerWeapon.CurrentWeaponBehaviorComponent.bulletsToReload;
            // Shows how many headshots are still needed. Example: a target of 5 with 7 made gives
            // -2, which falls to the else branch and shows "0".
            if ((_levelController.currentLevel.headShotCount - _levelController.levelsHeadshot) > 0)
        {
            hudHeadshotText.text = (_levelController.currentLevel.headShotCount - _levelController.levelsHeadshot).ToString();
        }
        else
        {
            hudHeadshotText.text = "0";
        }

        hudTimeText.text = (_levelController.levelsTime).ToString();

        // All stars are turned off before the first levelsStar are turned on, so a lower count
        // than last frame switches stars off again.
        for (int i = 0; i < hudLevelStar.Length; i++)
        {
            hudLevelStar[i].SetActive(false);
        }

        for (int i = 0; i < _levelController.levelsStar; i++)
        {
            hudLevelStar[i].SetActive(true);
        }
    }
    


    public void enableHeadShotEffect()
    {
        headShotEffect.SetActive(true);
    }

    public void showStartLevel(string message)
    {
        startLevelText.text = message;
        levelsStartDialog.SetActive(true);

    }
    /// <summary>
    /// FreeTime starts CountLevelsTime and TimeTrial starts levelsCountDownTime. LevelComplete
    /// reads FreeTime's levelsTime as seconds used and TimeTrial's as seconds left. Other modes
    /// start no timer.
    /// </summary>
    public void OnCLickLevelStart()
    {
        source.Play();
        levelsStartDialog.SetActive(false);
        if (_levelController.currentLevel.mode == LevelMode.FreeTime)
        {
            _levelController.CountLevelsTime();
        }
        else if (_levelController.currentLevel.mode == LevelMode.TimeTrial)
        {
            _levelController.levelsCountDownTime();
        }


    }

    //***************Pause button
    public void OnCLickPause()
    {
        source.Play();
        pauseDialog.SetActive(true);
        // The slider shows the saved Sensitivity, or 0.5 when none is saved.
        sensitivitySlider.value = PlayerPrefs.GetFloat("Sensitivity", (0.5f));
        // Time stops one second after the dialog opens. OnCLickUnPause cancels this if it is
        // pressed sooner.
        Invoke("timeZero", 1f);
        if (AddsManager.Instance)
            AddsManager.Instance.ChartBoostPriority();
    }

    /// <summary>
    /// Every freeze calls this by its name as a string, through Invoke and CancelInvoke, so
    /// renaming it breaks them silently.
    /// </summary>
    void timeZero()
    {
        Time.timeScale = 0;
    }
    //************Unpause button
    public void OnCLickUnPause()
    {
        source.Play();
        // Without this, a freeze still pending from a quick pause would stop the game after it
        // resumes.
        CancelInvoke("timeZero");
        Time.timeScale = 1;
        pauseDialog.SetActive(false);
    }

    //*****gameControll
    public void OnCLickWatchVideo()
    {
        // When there is no AddsManager, only the click sound plays.
        source.Play();
        if (AddsManager.Instance)
            AddsManager.Instance.ShowRewardedAd("revive", 0);
    }

    public void OnVideoComplete()
    {
        // GameOver stopped time, or would a second after it; the revived game runs again.
        CancelInvoke("timeZero");
        Time.timeScale = 1;
        gameOverDialog.SetActive(false);
        LevelsController.isGameOver = false;

        // A revived run keeps at least one star; a count of 0 or below is raised to 1.
        if (_levelController.levelsStar <= 0)
        {
            _levelController.levelsStar = 1;
        }

        if (_levelController.currentLevel.mode == LevelMode.FreeTime)
        {
            _levelController.CountLevelsTime();
        }

        else if (_levelController.currentLevel.mode == LevelMode.TimeTrial)
        {
            // Adds the seconds spent since the last refill, then refills the timer to its full
            // levelTime; LevelComplete adds this back so reported time covers every run. Example:
            // levelTime 60, 20 left, gives 40 used before the video.
            timeUsedBeforeVideo += _levelController.currentLevel.levelTime - _levelController.levelsTime;
            _levelController.levelsTime = _levelController.currentLevel.levelTime;
            _levelController.levelsCountDownTime();
        }

    }

    public void OnCLickReplay()
    {
        // The saved current level is unchanged, so Gameplay reloads the same level.
        source.Play();
        Time.timeScale = 1;
        loading.SetActive(true);

        if (AddsManager.Instance)
        {
            AddsManager.Instance.ShowAdds(false);
        }
        SceneManager.LoadSceneAsync("Gameplay");
    }

    public void OnCLickNextLevel()
    {
        source.Play();
        Time.timeScale = 1;
        if (AddsManager.Instance)
        {
            AddsManager.Instance.ShowAdds(true);
        }
        // The saved level is advanced before the load starts.
        PrefsManager.setCurrentLevel(PrefsManager.getCurrentLevel() + 1);

        loading.SetActive(true);
        SceneManager.LoadSceneAsync("Gameplay");
    }

    public void OnCLickHome()
    {
        source.Play();
        Time.timeScale = 1;
        pauseDialog.SetActive(false);
        loading.SetActive(true);
        SceneManager.LoadSceneAsync("Main");
        if (AddsManager.Instance)
            AddsManager.Instance.ShowAdds(false);
    }

    /// <summary>
    /// Time stops one second later unless OnVideoComplete cancels the pending call first.
    /// </summary>
    public void GameOver(string message)
    {
        gameOverMessage.text = message;
        gameOverDialog.SetActive(true);
        if (AddsManager.Instance)
            AddsManager.Instance.ShowAdds(true);
        Invoke("timeZero", 1f);
    }

    public void LevelComplete()
    {

        // Cash earned is levelsReward times stars, plus the per-headshot reward times headshots,
        // plus the per-friendly reward times friendlies saved. Example: 100×2 + 10×3 + 20×1 = 250.
        int timeReward = (_levelController.levelsReward * _levelController.levelsStar);
        int headShotReward = (_levelController.currentLevel.rewardFor1HeadShot * _levelController.levelsHeadshot);
        int savedFriendlyReward = (_levelController.currentLevel.rewardFor1SavedFriendly * _levelController.levelsFriendly);

        
        // setTotalCash takes a change in cash: here it gets the amount earned, and the shop passes
        // negative prices.
        PrefsManager.setTotalCash((timeReward + headShotReward) + savedFriendlyReward);
        PrefsManager.setLevelCompleteStatus(PrefsManager.getCurrentLevel(), PrefsManager.completed);
       
        int usedTime = _levelController.levelsTime;
        if (_levelController.currentLevel.mode == LevelMode.TimeTrial)
        {
            // Example: levelTime 60 with 15 left, after 40 seconds used before a revive, gives 45
            // + 40 = 85.
            usedTime = _levelController.currentLevel.levelTime - _levelController.levelsTime + timeUsedBeforeVideo;
        }
        // Best time is the fewest seconds used; 0 means the level was never won.
        int bestTime = PrefsManager.getLevelBestTime(PrefsManager.getCurrentLevel());
        if (bestTime == 0 || bestTime > usedTime)
        {
            PrefsManager.setLevelBestTime(PrefsManager.getCurrentLevel(), usedTime);
        }

        // The saved star count is only raised, never lowered.
        if (PrefsManager.getLevelsStars(PrefsManager.getCurrentLevel()) < _levelController.levelsStar)
        {
            PrefsManager.setLevelsStars(PrefsManager.getCurrentLevel(), _levelController.levelsStar);
        }

        usedTimeText.text = usedTime + " sec";

        headshotText.text = _levelController.levelsHeadshot.ToString();
        CashText.text = (timeReward + headShotReward + savedFriendlyReward).ToString();

        // Uses the same pattern as the HUD stars: clear all of them, then light the first
        // levelsStar.
        for (int i = 0; i < playerLevelStar.Length; i++)
        {
            playerLevelStar[i].SetActive(false);
        }

        for (int i = 0; i < _levelController.levelsStar; i++)
        {
            playerLevelStar[i].SetActive(true);
        }

        levelCompleteDialog.SetActive(true);

        // Unlocks the next level; the dialog's Next button advances the current level before it
        // reloads Gameplay, and Replay plays this one again.
        if (PrefsManager.getCurrentLevelStatus(PrefsManager.getCurrentLevel() + 1) != PrefsManager.unLocked)
        {
            PrefsManager.setCurrentLevelStatus(PrefsManager.getCurrentLevel() + 1, PrefsManager.unLocked);
        }
        // Time stops one second after the dialog appears.
        Invoke("timeZero", 1f);
    }
}
