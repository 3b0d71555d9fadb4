// Stand-in for the ads manager and its ad networks: no ad is shown here. It prints what would show,
// and while videoAvailable is true a rewarded video counts as watched at once and rewards.
using UnityEngine;

public class AddsManager : MonoBehaviour {
	public static AddsManager Instance;
	public bool videoAvailable = true;

	void Awake () {
		Instance = this;
	}
	public void ShowAdds (bool video) {
		print ("Ads: an interstitial would show (video " + video + ")");
	}
	public void ChartBoostPriority () {
		print ("Ads: a Chartboost interstitial would show");
	}
	/// <summary>
	/// "cash" adds amount to the saved cash; any other type revives the player.
	/// </summary>
	public void ShowRewardedAd (string type, int amount) {
		if (!videoAvailable) {
			print ("Ads: no rewarded video available");
			if (MainUIController.Instance) {
				MainUIController.Instance.VideoNotAvailable ();
			}
			return;
		}
		print ("Ads: rewarded video watched (" + type + ")");
		if (type == "cash") {
			PrefsManager.setTotalCash (amount);
			MainUIController.Instance.OnGetReward ();
		} else {
			UIController.instence.OnVideoComplete ();
		}
	}
}
