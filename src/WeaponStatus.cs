/*
 * Keeps one gun's shop buttons in step with its saved locked state. When the gun object is
 * enabled, it records that gun in PrefsManager and in WeaponSelection as the chosen primary or
 * secondary. WeaponSelection switches guns by enabling them, so selection and the 3D model are
 * handled here.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponStatus : MonoBehaviour {

    /// <summary>
    /// Saved as the selection, and used as the index into WeaponSelection's 3D model arrays.
    /// </summary>
    public int gunID;
    public int gunPrice;
    public GameObject buyBtn;
    public GameObject playBtn;
    public GameObject pricePanel;

    public bool isPrimary = true;

    private void OnEnable()
    {
        if (isPrimary)
        {
            PrefsManager.setSelectedGun(gunID);
            updateGunStatus(gunID, true);
            // Skipped when no WeaponSelection instance exists; the saved selection and the buttons
            // are still updated.
            if (WeaponSelection.instance)
            {
                WeaponSelection.instance.selectedWeapon = gameObject.GetComponent<WeaponStatus>();
                WeaponSelection.instance.primaryGuns3D[gunID].SetActive(true);
            }
        }
        else
        {
            PrefsManager.setSelectedSecondary(gunID);
            updateGunStatus(gunID, false);
            if (WeaponSelection.instance)
            {
                WeaponSelection.instance.selectedSecondary = gameObject.GetComponent<WeaponStatus>();
                WeaponSelection.instance.secondaryGuns3D[gunID].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The parameters hide the fields with the same names. Secondary guns toggle only the buy
    /// button and the price panel, never playBtn.
    /// </summary>
    public void updateGunStatus(int gunID,bool isPrimary) {
        if (isPrimary)
        {
            if (PrefsManager.getGunStatus(gunID) == PrefsManager.unLocked)
            {
                buyBtn.SetActive(false);
                pricePanel.SetActive(false);
                playBtn.SetActive(true);
            }
            else {
                buyBtn.SetActive(true);
                pricePanel.SetActive(true);
                playBtn.SetActive(false);
            }
        }
        else
        {
            if (PrefsManager.getSecondaryStatus(gunID) == PrefsManager.unLocked)
            {
                buyBtn.SetActive(false);
                pricePanel.SetActive(false);
            }
            else
            {
                buyBtn.SetActive(true);
                pricePanel.SetActive(true);
            }
        }
    }
}
