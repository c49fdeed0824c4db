using UnityEngine;

/// <summary>
/// What happens when a DamageManager's HP runs out. EnemyDead, TargetDead and PlayerDead extend it
/// and call this last.
/// </summary>
public class FlightOnDead : MonoBehaviour {
	public GameObject Explosion;

	public virtual void OnDead(GameObject killer){
		if(Explosion){
			Instantiate(Explosion, transform.position, transform.rotation);
		}
		Destroy(gameObject);
	}
}
