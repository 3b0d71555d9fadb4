/*
 * Main-menu controller. Button callbacks switch between the menu, gun selection, level selection,
 * store and dialog panels, and most of them play a tap sound. On first launch it seeds saved
 * progress, and every frame it shows the saved cash total. Ads and purchases go through optional
 * manager singletons, and outside pages open with Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUIController : MonoBehaviour {
	public GameObject levelsSelection;
	public GameObject store;
	public GameObject mainMenu;
	public GameObject gunSelection;
	public GameObject guns3D;
	public GameObject FreeCashDialoge;
	public GameObject videoNotAvailble;
	public GameObject loading;
	public Text totalCash;
	public AudioClip tapSound;
	public AudioSource source;
	public GameObject quitDialog;
	public CanvasGroup mainCanvas;
	public GameObject rateUsDialog;
	public GameObject moreGamesDialog;

	protected static MainUIController instance = null;
	/// <summary>
	/// Finds the scene instance on first access and caches it. Returns null if none exists.
	/// </summary>
	public static MainUIController Instance
	{
		get
		{
			if (instance == null)
			{
				return instance =  FindObjectOfType(typeof(MainUIController)) as MainUIController;				
			}
			return instance; 
		}
	}

	// Use this for initialization
	void Awake () {
		source.clip = tapSound;
		// Runs the menu at normal speed whatever timeScale was set before.
		Time.timeScale = 1;
		// Any stored value other than no, including an absent key, counts as a first launch. It
		// unlocks and selects gun 1, secondary 0 and level 0 and adds 5000 to cash. Storing no
		// afterwards makes this run only once.
		if (PrefsManager.getFirstTimePlay () != PrefsManager.no) {
			PrefsManager.setGunStatus (1, PrefsManager.unLocked);
			PrefsManager.setSecondaryStatus (0, PrefsManager.unLocked);
			PrefsManager.setCurrentLevelStatus (0, PrefsManager.unLocked);
			PrefsManager.setCurrentLevel (0);
			PrefsManager.setSelectedGun (1);
			PrefsManager.setSelectedSecondary (0);
			PrefsManager.setTotalCash (5000);
			PrefsManager.setFirstTimePlay (PrefsManager.no);
		}
	}
	void OnEnable(){
		mainMenu.SetActive (true);
		gunSelection.SetActive (false);
		levelsSelection.SetActive (false);
	}
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// Read every frame, so any change to saved cash shows within one frame.
		totalCash.text = PrefsManager.getTotalCash ().ToString ();
	}
	public void OnGetReward(){
		FreeCashDialoge.SetActive (false);
	}
	public void loadingOn(){
		levelsSelection.SetActive (false);
		loading.SetActive (true);
		if (AddsManager.Instance) {
			AddsManager.Instance.ShowAdds (false);
		}
	}
	public void OnClickPlay(){
		mainMenu.SetActive (false);
		gunSelection.SetActive (true);
		guns3D.SetActive (true);
		source.Play ();
	}
	public void OnClickStore(){
		store.SetActive (true);
		source.Play ();
	}
	public void OnClickStoreBack(){
		store.SetActive (false);
		source.Play ();
	}
	public void OnClickBundle(string sku){
		if (InAppManager.Instance) {
			InAppManager. Instance.PurchaseCall (sku);
		}
		store.SetActive (false);
		source.Play ();
	}
	public void OnClickGunSelectionPlay(){
		// A selected secondary that is not unlocked falls back to index 0 before level selection
		// opens.
		if (PrefsManager.getSecondaryStatus (PrefsManager.getSelectedSecondary ()) != PrefsManager.unLocked) {
			PrefsManager.setSelectedSecondary (0);
		}
		gunSelection.SetActive (false);
		levelsSelection.SetActive (true);
		guns3D.SetActive (false);
		source.Play ();
	}
	public void OnClickGunSelectionBack(){
		gunSelection.SetActive (false);
		mainMenu.SetActive (true);
		guns3D.SetActive (false);
		source.Play ();
	}
	public void OnClickBack(){
		mainMenu.SetActive (true);
		levelsSelection.SetActive (false);
		source.Play ();
	}
	public void FreeCash(){
		source.Play ();
		FreeCashDialoge.SetActive (true);
	}
	public void FreeCashNo(){
		FreeCashDialoge.SetActive (false);
		source.Play ();
	}
	public void FreeCashYes(){
		source.Play ();
		if (AddsManager.Instance) {
			// Requests a rewarded ad tagged cash with amount 250. Nothing happens when no ad
			// manager exists.
			AddsManager.Instance.ShowRewardedAd ("cash", 250);
		}
	}
	public void Ok(){
		videoNotAvailble.SetActive (false);
	}
	public void VideoNotAvailable(){
		FreeCashDialoge.SetActive (false);
		videoNotAvailble.SetActive(true);
	}
	public void OnClickExit(){
		quitDialog.SetActive (true);
		// Blocks main-menu input while the quit dialog is open, and OnClickNo restores it.
		mainCanvas.interactable = false;
		source.Play ();
		if (AddsManager.Instance) {
			AddsManager.Instance.ChartBoostPriority ();
		}
	}
	public void OnClickYes(){
		Application.Quit ();
		source.Play ();
	}
	public void OnClickNo(){
		quitDialog.SetActive (false);
		mainCanvas.interactable = true ;
		source.Play ();
	}
	public void OnClickRateUs(){
		rateUsDialog.SetActive (true);
		source.Play ();
	}
	public void OnClickMoreGames(){
		moreGamesDialog.SetActive (true);
		source.Play ();
	}
	/// <summary>
	/// Shared close handler for whichever dialog a button passes in.
	/// </summary>
	public void objectDeactive(GameObject dialog){
		if (AddsManager.Instance) {
			AddsManager.Instance.ChartBoostPriority ();
		}
		dialog.SetActive (false);
	}
	public void OnRateUs(){
		source.Play ();
		// Opens this app's store page, addressed by Application.identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
	public void OnMoreGames(){
		source.Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	public void OnClickPrivacyPolicy(){
		source.Play ();
		Application.OpenURL ("https://studio.example/privacy-policy/");
	}
}
