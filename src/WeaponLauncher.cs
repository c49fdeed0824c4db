using UnityEngine;

/// <summary>
/// One weapon of a plane, on a child of it. Each shot is a copy of Missile at the launcher,
/// turned like the plane, carrying a Projectile owned by the plane.
/// </summary>
public class WeaponLauncher : MonoBehaviour {
	public GameObject Missile;
	public float FireRate = 0.1f;
	public int AmmoMax = 30;
	public int Ammo = 30;
	public float ReloadTime = 2;
	/// <summary>
	/// Falls from 1 to 0 while the launcher reloads.
	/// </summary>
	public float ReloadingProcess;
	public bool InfinityAmmo;
	public Sprite Icon;
	public int Damage = 20;
	public float Speed = 400;
	public float LifeTime = 3;

	float nextFire;

	public void Shoot () {
		if(!Missile || Time.time < nextFire)
			return;
		if(!InfinityAmmo && Ammo <= 0)
			return;
		nextFire = Time.time + FireRate;

		GameObject owner = Owner();
		GameObject shot = Instantiate(Missile, transform.position, owner.transform.rotation);
		Projectile projectile = shot.GetComponent<Projectile>();
		if(!projectile)
			projectile = shot.AddComponent<Projectile>();
		projectile.Owner = owner;
		projectile.Damage = Damage;
		projectile.Speed = Speed;
		projectile.LifeTime = LifeTime;

		if(!InfinityAmmo){
			Ammo--;
			if(Ammo <= 0)
				ReloadingProcess = 1;
		}
	}

	void Update () {
		if(InfinityAmmo || Ammo > 0)
			return;
		if(ReloadingProcess <= 0)
			ReloadingProcess = 1;
		ReloadingProcess = ReloadTime > 0 ? ReloadingProcess - Time.deltaTime / ReloadTime : 0;
		if(ReloadingProcess <= 0){
			ReloadingProcess = 0;
			Ammo = AmmoMax;
		}
	}

	/// <summary>
	/// The plane: the nearest parent with a WeaponController, else the top of the hierarchy.
	/// </summary>
	GameObject Owner () {
		Transform t = transform;
		while(t.parent && !t.GetComponent<WeaponController>())
			t = t.parent;
		return t.gameObject;
	}
}
