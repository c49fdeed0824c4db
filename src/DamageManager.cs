using UnityEngine;

/// <summary>
/// Hit points of a ship or target. The first time HP reaches 0, every FlightOnDead on the object
/// gets OnDead; an object without one is just destroyed.
/// </summary>
public class DamageManager : MonoBehaviour {
	public int HP = 100;
	public int HPmax = 100;
	/// <summary>
	/// While on, damage is ignored. Shield_Gone or Shield2_Gone (broadcast when the shield
	/// generators are down) turns it off.
	/// </summary>
	public bool Shield;
	/// <summary>
	/// Extra HPmax of the player's fighter for each plane level above 1.
	/// </summary>
	public int HPPerLevel = 10;

	bool dead;

	// Start, not Awake: the host adds this component before the PlayerController.
	void Start () {
		if(GetComponent<PlayerController>()){
			HPmax += (Mathf.Max(PlaneLevel(), 1) - 1) * HPPerLevel;
			HP = HPmax;
		}
	}

	/// <summary>
	/// The chosen fighter's plane level, picked as GameUI picks it for the HP bar.
	/// </summary>
	static int PlaneLevel () {
		if(MenuStart.fighter_type == 1)
			return MenuStart.plane1_lv;
		if(MenuStart.fighter_type == 2)
			return MenuStart.plane2_lv;
		if(MenuStart.fighter_type == 3)
			return MenuStart.plane3_lv;
		if(MenuStart.fighter_type == 4)
			return MenuStart.plane4_lv;
		if(MenuStart.fighter_type == 5)
			return MenuStart.plane5_lv;
		return MenuStart.plane_lv;
	}

	public void ApplyDamage(int damage, GameObject killer, bool unused){
		if(Shield || dead)
			return;
		HP -= damage;

		if(GetComponent<PlayerController>()){
			CameraShake shake = GetComponent<CameraShake>();
			if(shake)
				shake.CamShake(0.5f);
		}

		if(HP <= 0){
			dead = true;
			bool handled = false;
			foreach(FlightOnDead onDead in GetComponentsInChildren<FlightOnDead>()){
				// Only the handlers on this object, not on its children.
				if(onDead.gameObject != gameObject)
					continue;
				handled = true;
				onDead.OnDead(killer);
			}
			if(!handled)
				Destroy(gameObject);
		}
	}

	public void Shield_Gone () {
		Shield = false;
	}

	public void Shield2_Gone () {
		Shield = false;
	}
}
