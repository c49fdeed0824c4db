using UnityEngine;

/// <summary>
/// A shot from a WeaponLauncher. It flies along its nose, damages the first collider it touches
/// (not its owner, another shot or a trigger zone) and is destroyed then, or after LifeTime.
/// </summary>
public class Projectile : MonoBehaviour {
	public GameObject Owner;
	public int Damage;
	public float Speed;
	public float LifeTime;

	bool spent;

	void Start () {
		Rigidbody body = GetComponent<Rigidbody>();
		if(!body)
			body = gameObject.AddComponent<Rigidbody>();
		if(!GetComponent<Collider>()){
			Collider area = gameObject.AddComponent<Collider>();
			area.isTrigger = true;
			// Covers the distance flown in one physics step, so a fast shot cannot pass through a target.
			area.radius = Mathf.Max(0.5f, Speed * Time.fixedDeltaTime / 2);
		}
		body.velocity = transform.forward * Speed;
		Destroy(gameObject, LifeTime);
	}

	void OnTriggerEnter (Collider other) {
		Hit(other);
	}

	void OnCollisionEnter (Collision collision) {
		Hit(collision.collider);
	}

	void Hit (Collider other) {
		if(spent || !other || other.isTrigger)
			return;
		GameObject target = other.attachedRigidbody ? other.attachedRigidbody.gameObject : other.gameObject;
		if(other.GetComponent<Projectile>() || target.GetComponent<Projectile>())
			return;
		if(IsOwner(other.transform))
			return;

		DamageManager damage = other.GetComponent<DamageManager>();
		if(!damage)
			damage = target.GetComponent<DamageManager>();
		if(damage)
			damage.ApplyDamage(Damage, Owner, false);
		spent = true;
		Destroy(gameObject);
	}

	bool IsOwner (Transform t) {
		if(!Owner)
			return false;
		for(; t; t = t.parent){
			if(t == Owner.transform)
				return true;
		}
		return false;
	}
}
