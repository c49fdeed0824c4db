using UnityEngine;

/// <summary>
/// The launchers of a plane and which one fires.
/// </summary>
public class WeaponController : MonoBehaviour {
	public WeaponLauncher[] WeaponLists;
	public int CurrentWeapon;
	/// <summary>
	/// Extra damage of the player's launchers for each upgrade level above 1, in percent.
	/// </summary>
	public int DamagePercentPerLevel = 10;

	void Awake () {
		if(WeaponLists == null || WeaponLists.Length == 0)
			WeaponLists = GetComponentsInChildren<WeaponLauncher>();
	}

	// Start, not Awake: the PlayerController may be added after this component.
	void Start () {
		if(!GetComponent<PlayerController>())
			return;
		// The upgrade screen sells laser levels for the first launcher and light levels for the second.
		if(WeaponLists.Length > 0 && WeaponLists[0])
			Upgrade(WeaponLists[0], LaserLevel());
		if(WeaponLists.Length > 1 && WeaponLists[1])
			Upgrade(WeaponLists[1], LightLevel());
	}

	void Upgrade (WeaponLauncher launcher, int level) {
		launcher.Damage += launcher.Damage * (Mathf.Max(level, 1) - 1) * DamagePercentPerLevel / 100;
	}

	static int LaserLevel () {
		switch(MenuStart.fighter_type){
		case 1: return MenuStart.laser1_lv;
		case 2: return MenuStart.laser2_lv;
		case 3: return MenuStart.laser3_lv;
		case 4: return MenuStart.laser4_lv;
		case 5: return MenuStart.laser5_lv;
		default: return MenuStart.laser_lv;
		}
	}

	static int LightLevel () {
		switch(MenuStart.fighter_type){
		case 1: return MenuStart.light1_lv;
		case 2: return MenuStart.light2_lv;
		case 3: return MenuStart.light3_lv;
		case 4: return MenuStart.light4_lv;
		case 5: return MenuStart.light5_lv;
		default: return MenuStart.light_lv;
		}
	}

	public void LaunchWeapon () {
		if(CurrentWeapon >= 0 && CurrentWeapon < WeaponLists.Length && WeaponLists[CurrentWeapon])
			WeaponLists[CurrentWeapon].Shoot();
	}

	public void SwitchWeapon () {
		if(WeaponLists.Length == 0)
			return;
		CurrentWeapon = (CurrentWeapon + 1) % WeaponLists.Length;
	}
}
