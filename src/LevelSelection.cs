/*
 * Configures one level-select button from saved progress: on each enable it reads levelNo's unlock
 * and completion status from PrefsManager, locking the button or showing the best time, and Start
 * also sets the area label and its color. loadLevel plays the audio source, saves levelNo as the
 * current level and loads the Gameplay scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public int levelNo;
    public Text levelTxt;
    public GameObject levelLock , starPanel;
    public GameObject[] star;
    public AudioClip tapSound;
    public AudioSource source;
    public Text levelTimeText;
    [HideInInspector]
	public Button levelButton;
    /// <summary>
    /// Caches the Button that OnEnable and Start both toggle.
    /// </summary>
    void Awake()
    {
        levelButton = this.gameObject.GetComponent<Button>();
    }
    void OnEnable ()
    {
        // Any status other than unLocked is treated as locked.
        if (PrefsManager.getCurrentLevelStatus(levelNo) != (PrefsManager.unLocked))
        {
            levelLock.SetActive(true);
            levelButton.interactable = false;
            
        }
        else
        {  
            levelLock.SetActive(false);
            levelButton.interactable = true;
            
            if(PrefsManager.getLevelCompleteStatus(levelNo) == (PrefsManager.completed)) 
            {
                
                // The best time is shown only once the level is marked completed.
                levelTimeText.text = PrefsManager.getLevelBestTime(levelNo) + " sec" ;

            }
            else
            {
                levelTimeText.text = "--:--" ;
            }
                
        }
    }
    void Start()
    {
        // The label is one-based: levelNo 0 shows AREA # 1.
        levelTxt.text = "AREA # " + (levelNo+1).ToString();
        
        if (PrefsManager.getCurrentLevelStatus(levelNo) != (PrefsManager.unLocked))
        {
            // Red marks a locked area, and green below marks an unlocked one.
            levelTxt.color = new Color32(196, 0 , 0, 255);
            levelButton.interactable = false;
        }
        else
        {
            levelLock.SetActive(false);
            levelTxt.color = new Color32(80, 255 , 0, 255);
            levelButton.interactable = true;

            if(PrefsManager.getLevelCompleteStatus(levelNo) == (PrefsManager.completed))  
            {
                
                levelTimeText.text = PrefsManager.getLevelBestTime(levelNo) + " sec" ;
            }
            else
            {
                levelTimeText.text = "--:--" ;
            }
        }
    }
    public void loadLevel()
    {
        
        source.Play();
        
        PrefsManager.setCurrentLevel(levelNo);
        

		SceneManager.LoadSceneAsync("Gameplay");
        
    }
}
