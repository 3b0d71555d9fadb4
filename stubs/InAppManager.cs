// Stand-in for the in-app billing service: no store is reached, so every purchase answers unpaid and
// nothing is granted.
using UnityEngine;

public class InAppManager : MonoBehaviour {
	public static InAppManager Instance;

	void Awake () {
		Instance = this;
	}
	public void PurchaseCall (string sku) {
		print ("Billing: " + sku + " was not paid; nothing is granted");
	}
}
