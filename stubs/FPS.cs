// Stand-in for the FPS controller package: only the fields that the game's scripts read and set.
// There is no character, camera or shooting here; a player sets these fields from the host.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 100;
}

public class PlayerWeapons : MonoBehaviour {
	public int firstWeapon;
	public GameObject ZoomImage;
	public WeaponBehavior[] weaponOrder;
	[HideInInspector]
	public WeaponBehavior CurrentWeaponBehaviorComponent;

	void Start () {
		// Play starts with the weapon numbered firstWeapon.
		CurrentWeaponBehaviorComponent = weaponOrder [firstWeapon];
	}
}

public class WeaponBehavior : MonoBehaviour {
	public int bulletsLeft;
	public int bulletsToReload;
}
