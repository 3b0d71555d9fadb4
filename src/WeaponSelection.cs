/*
 * Runs the weapon shop screen, with tabs for primary guns, secondary guns and grenades, and buy
 * flows paid from saved cash. Awake turns every gun object and button highlight off, and Start
 * turns on the saved primary and secondary guns. Enabling a gun object runs its
 * WeaponStatus.OnEnable, which saves that gun as the selection, refreshes its buy and play
 * buttons, shows its 3D model and sets selectedWeapon or selectedSecondary here. The gun buttons
 * work the same way: they switch every gun off and switch one on. A buy opens either a confirm
 * popup or the not-enough-cash popup and blocks mainCanvas until a popup button restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WeaponSelection : MonoBehaviour
{
    [Header("Primary Guns Data")]
    public Text primaryCategoryText;
    public GameObject primaryGunsPanel;
    public GameObject primaryGuns3DParent;
    /// <summary>
    /// Indexed by gun ID, alongside primaryGuns3D and primaryBtnImage. The Next and Previous loops
    /// index primaryGuns3D with primaryGuns' indices, so it must be at least as long.
    /// </summary>
    public GameObject[] primaryGuns;
    public GameObject[] primaryGuns3D;
    public Image[] primaryBtnImage;

    [Header("Secondary Guns Data")]
    public Text secondaryCategorytext;
    public GameObject secondaryGunsPanel;
    public GameObject secondaryGuns3DParent;
    /// <summary>
    /// Laid out like the primary arrays, and indexed the same way by OnClickSecondaryGunButton and
    /// WeaponStatus.
    /// </summary>
    public GameObject[] secondaryGuns;
    public GameObject[] secondaryGuns3D;
    public Image[] secondaryBtnImage;

    [Header("Grenades Data")]
    public Text grenadesCategorytext;
    public GameObject grenadesPanel;
    public Text grenadeAmountText;
    public int grenadePrice;

    public Text totalCash;
    /// <summary>
    /// Index of the primary gun on show, taken from the saved selection in Start. Next won't raise
    /// it past 5, and Previous won't lower it below 1.
    /// </summary>
    int gunIndex = 1;
    [HideInInspector]
    public WeaponStatus selectedWeapon;
    [HideInInspector]
    public WeaponStatus selectedSecondary;
    public CanvasGroup mainCanvas;
    public GameObject primaryBuyPopUp;
    public GameObject secondaryBuyPopUp;
    public GameObject notEnoughCash;
    public static WeaponSelection instance;
    public AudioClip clicksound;
    public Sprite selected,nonSelected;
    public Color selectedCategory,nonSelectedCategory;

    /// <summary>
    /// Cleared at the end of Start. As a static, it stays false for every later load of this screen
    /// in the same run.
    /// </summary>
    public static bool isStartGame = true;

    public void sounds() {
        // Plays the click only when the stored Sounds string is exactly "True"; any other stored
        // value, or none, stays silent.
        if (PlayerPrefs.GetString("Sounds").Equals("True")) {
            GetComponent<AudioSource>().PlayOneShot(clicksound);
        }
    }

    void Awake()
    {
        instance = gameObject.GetComponent<WeaponSelection>();

        /// Primary guns and their properties initilization
        primaryGunsPanel.SetActive(true);

        secondaryGunsPanel.SetActive(false);
        grenadesPanel.SetActive(false);

        primaryCategoryText.color = selectedCategory;
        secondaryCategorytext.color = nonSelectedCategory;
        grenadesCategorytext.color = nonSelectedCategory;

        primaryGuns3DParent.SetActive(true);
        secondaryGuns3DParent.SetActive(false);

        // With every gun off, only the guns Start enables afterwards are shown, and their OnEnable
        // runs at that point.
        for (int i = 0; i < primaryGuns.Length; i++)
        {
            primaryGuns[i].SetActive(false);
        }

        for(int i = 0; i < primaryBtnImage.Length; i++)
        {
            primaryBtnImage[i].sprite = nonSelected;
        }

        for (int i = 0; i < secondaryGuns.Length; i++)
        {
            secondaryGuns[i].SetActive(false);
        }

        for (int i = 0; i < secondaryBtnImage.Length; i++)
        {
            secondaryBtnImage[i].sprite = nonSelected;
        }


    }

    void Start()
    {
        // The saved gun ID must be a valid index into primaryGuns and primaryBtnImage.
        primaryGuns[PrefsManager.getSelectedGun()].SetActive(true);
        primaryBtnImage[PrefsManager.getSelectedGun()].sprite = selected;
        selectedWeapon = primaryGuns[PrefsManager.getSelectedGun()].GetComponent<WeaponStatus>();
		selectedWeapon.updateGunStatus(PrefsManager.getSelectedGun(),true);

        //// Secondary guns and their properties initilization
        secondaryGuns[PrefsManager.getSelectedSecondary()].SetActive(true);
        secondaryBtnImage[PrefsManager.getSelectedSecondary()].sprite = selected;
        selectedSecondary = secondaryGuns[PrefsManager.getSelectedSecondary()].GetComponent<WeaponStatus>();
        selectedSecondary.updateGunStatus(PrefsManager.getSelectedSecondary(), false);

        grenadeAmountText.text = PrefsManager.getGrenadesAmount().ToString();
        // The arrows move from the gun shown.
        gunIndex = PrefsManager.getSelectedGun();
        isStartGame = false;
    }

    private void Update()
    {
        // Refreshed every frame, so cash changed by purchases or by reward grants shows up without
        // an explicit update.
        totalCash.text = PrefsManager.getTotalCash().ToString();
    }

    /// <summary>
    /// Every tab, panel and 3D parent is reset first. A category other than the three matched
    /// strings leaves them all hidden.
    /// </summary>
    public void onClickGunsCatoguryButton(string category) {
        primaryCategoryText.color = nonSelectedCategory;
        secondaryCategorytext.color = nonSelectedCategory;
        grenadesCategorytext.color = nonSelectedCategory;

        primaryGunsPanel.SetActive(false);
        secondaryGunsPanel.SetActive(false);
        grenadesPanel.SetActive(false);

        primaryGuns3DParent.SetActive(false);
        secondaryGuns3DParent.SetActive(false);

        switch (category)
        {
            case "Primary":
                primaryGunsPanel.SetActive(true);
                primaryCategoryText.color = selectedCategory;

                primaryGuns3DParent.SetActive(true);
                break;

            case "Secondary":
                secondaryGunsPanel.SetActive(true);
                secondaryCategorytext.color = selectedCategory;

                secondaryGuns3DParent.SetActive(true);

                break;

            // Grenades have no 3D parent to show.
            case "Grenades":
                grenadesPanel.SetActive(true);
                grenadesCategorytext.color = selectedCategory;
                break;
        }
    }

    /// <summary>
    /// Turns off every primary gun and model, then turns on the one at gunIndex. Its OnEnable saves
    /// it and shows its model. Example: at 5 the index stays 5 and the same gun is shown again.
    /// </summary>
    public void OnClickGunButtonNext() {
        print(gunIndex + "before increment");
        if (gunIndex < 5)
        {
            gunIndex++;
            print("After incremment" + gunIndex);
        }

        for (int i = 0; i < primaryGuns.Length; i++)
        {
            primaryGuns[i].SetActive(false);
            primaryGuns3D[i].SetActive(false);
        }

        for(int i = 0; i < primaryBtnImage.Length; i++)
        {
            primaryBtnImage[i].sprite = nonSelected;
        }
        primaryBtnImage[gunIndex].sprite = selected;

        primaryGuns[gunIndex].SetActive(true);
    }

    public void OnClickGunButtonPrevious() {

        // At 1 the index stays put and the same gun is shown again.
        if (gunIndex > 1) {
            gunIndex--;
        }
        for (int i = 0; i < primaryGuns.Length; i++)
        {
            primaryGuns[i].SetActive(false);
            primaryGuns3D[i].SetActive(false);
        }
        for (int i = 0; i < primaryBtnImage.Length; i++)
        {
            primaryBtnImage[i].sprite = nonSelected;
        }
        primaryBtnImage[gunIndex].sprite = selected;
        primaryGuns[gunIndex].SetActive(true);
    }
    /// <summary>
    /// The parameter hides the gunIndex field, so the primary index is left unchanged.
    /// </summary>
    public void OnClickSecondaryGunButton(int gunIndex) {

        for (int i = 0; i < secondaryGuns.Length; i++)
        {
            secondaryGuns[i].SetActive(false);
            secondaryGuns3D[i].SetActive(false);
        }
        for (int i = 0; i < secondaryBtnImage.Length; i++)
        {
            secondaryBtnImage[i].sprite = nonSelected;
        }
        secondaryBtnImage[gunIndex].sprite = selected;

        secondaryGuns[gunIndex].SetActive(true);
    }

    /// <summary>
    /// Compares saved cash with the selected gun's price. Equal is enough: 500 cash against a price
    /// of 500 opens the confirm popup.
    /// </summary>
    public void OnClickBuy(bool isPrimary) {

        if (isPrimary)
        {


            if (PrefsManager.getTotalCash() >= selectedWeapon.gunPrice)
            {
                primaryBuyPopUp.SetActive(true);
                mainCanvas.interactable = false;
            }
            else
            {
                notEnoughCash.SetActive(true);
                mainCanvas.interactable = false;
            }
        }
        else
        {
            if (PrefsManager.getTotalCash() >= selectedSecondary.gunPrice)
            {
                secondaryBuyPopUp.SetActive(true);
                mainCanvas.interactable = false;
            }
            else
            {
                notEnoughCash.SetActive(true);
                mainCanvas.interactable = false;
            }
        }
    }

    public void OnClickYes(bool isPrimary)
    {
        if (isPrimary)
        {
            // Spends by passing a negative change. The gun unlocked is the saved selection, which
            // OnEnable set when this gun was shown.
            PrefsManager.setTotalCash(-selectedWeapon.gunPrice);
            PrefsManager.setGunStatus(PrefsManager.getSelectedGun(), PrefsManager.unLocked);
            // Swaps the buy button and price for the play button now that the gun is unlocked.
            selectedWeapon.updateGunStatus(PrefsManager.getSelectedGun(), true);
            primaryBuyPopUp.SetActive(false);
            mainCanvas.interactable = true;
        }
        else
        {
            PrefsManager.setTotalCash(-selectedSecondary.gunPrice);
            PrefsManager.setSecondaryStatus(PrefsManager.getSelectedSecondary(), PrefsManager.unLocked);
            selectedSecondary.updateGunStatus(PrefsManager.getSelectedSecondary(), false);
            secondaryBuyPopUp.SetActive(false);
            mainCanvas.interactable = true;
        }
    }

    public void OnClickNo(bool isPrimary)
    {
        if (isPrimary)
        {
            primaryBuyPopUp.SetActive(false);
            mainCanvas.interactable = true;
        }
        else
        {
            secondaryBuyPopUp.SetActive(false);
            mainCanvas.interactable = true;
        }
    }
    
    public void OnClickNotEnoughCashOK()
    {
        notEnoughCash.SetActive(false);
        mainCanvas.interactable = true;
    }
    /// <summary>
    /// Closes the popup, then opens the store through MainUIController.
    /// </summary>
    public void OnClickNotEnoughStore()
    {
        notEnoughCash.SetActive(false);
        mainCanvas.interactable = true;
        MainUIController.Instance.OnClickStore();
    }

    public void OnClickBuyGrenade()
    {
        // Cash is reduced by grenadePrice, setGrenadesAmount is given 1 per purchase, and the
        // label reads the stored count back.
        if (PrefsManager.getTotalCash() >= grenadePrice)
        {
            PrefsManager.setTotalCash(-grenadePrice);
            PrefsManager.setGrenadesAmount(1);
            grenadeAmountText.text = PrefsManager.getGrenadesAmount().ToString();
        }
        else
        {
            notEnoughCash.SetActive(true);
            mainCanvas.interactable = false;
        }
    }
    public void OnClickFreeCash()
    {
        ShowRewardedAd();
    }

    /// <summary>
    /// Asks AddsManager for the "cash" rewarded ad with 250; nothing happens when there is none.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (AddsManager.Instance)
        {
            AddsManager.Instance.ShowRewardedAd("cash", 250);
        }
    }

   
}
