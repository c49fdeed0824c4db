using UnityEngine;

/// <summary>
/// Flies an AI fighter through its FlightSystem: patrols, attacks the nearest object with one of
/// TargetTag, and turns back for another pass after overshooting it or straying too far.
/// </summary>
[RequireComponent(typeof(FlightSystem))]
public class AIController : MonoBehaviour {
	public string[] TargetTag = {"User", "Friend"};
	public AIState State;
	public GameObject Target;
	public float AttackDistance = 800;
	/// <summary>
	/// Seconds between target searches; FindGameObjectsWithTag is too costly for every frame.
	/// </summary>
	public float SearchInterval = 1;

	FlightSystem flight;
	float nextSearch;

	void Awake () {
		flight = GetComponent<FlightSystem>();
		// Spread the searches of many fighters over different frames.
		nextSearch = Random.Range(0f, SearchInterval);
	}

	void Update () {
		if(Time.time >= nextSearch){
			nextSearch = Time.time + SearchInterval;
			FindTarget();
		}
		if(!Target || !Target.activeInHierarchy){
			Target = null;
			if(State == AIState.Attacking || State == AIState.TurnPosition)
				nextSearch = 0;
		}

		switch(State){
		case AIState.Idle:
			State = AIState.Patrol;
			break;
		case AIState.Patrol:
			Steer(Vector2.zero);
			if(Target)
				State = AIState.Attacking;
			break;
		case AIState.Attacking:
			if(!Target){
				State = AIState.Patrol;
				break;
			}
			Attack();
			break;
		case AIState.TurnPosition:
			if(!Target){
				State = AIState.Patrol;
				break;
			}
			TurnBack();
			break;
		}
	}

	void Attack () {
		Vector3 local = Local();
		float distance = local.magnitude;
		Steer(Aim(local));

		// Within about 10 degrees of the nose.
		if(distance <= AttackDistance && local.z > distance * 0.985f && flight.WeaponControl)
			flight.WeaponControl.LaunchWeapon();

		bool passed = local.z < 0 && distance < AttackDistance * 0.5f;
		if(passed || distance > AttackDistance * 3)
			State = AIState.TurnPosition;
	}

	void TurnBack () {
		Vector3 local = Local();
		float distance = local.magnitude;
		// After overshooting, fly on first to get room for the next pass.
		if(distance < AttackDistance * 0.5f)
			Steer(Vector2.zero);
		else
			Steer(Aim(local));

		// Within about 30 degrees of the nose: start the pass.
		if(local.z > distance * 0.866f && distance <= AttackDistance * 3)
			State = AIState.Attacking;
	}

	/// <summary>
	/// The target's position in the plane's own frame (z ahead, x right, y up).
	/// </summary>
	Vector3 Local () {
		return Quaternion.Inverse(transform.rotation) * (Target.transform.position - transform.position);
	}

	/// <summary>
	/// Axis input toward a point in the plane's frame; full input from 10 degrees off.
	/// </summary>
	static Vector2 Aim (Vector3 local) {
		float yaw = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg;
		float pitch = Mathf.Atan2(local.y, Mathf.Sqrt(local.x * local.x + local.z * local.z)) * Mathf.Rad2Deg;
		return new Vector2(Mathf.Clamp(yaw / 10, -1, 1), Mathf.Clamp(pitch / 10, -1, 1));
	}

	void Steer (Vector2 axis) {
		flight.AxisControl(axis);
		flight.TurnControl(axis.x);
	}

	void FindTarget () {
		GameObject nearest = null;
		float best = float.MaxValue;
		foreach(string targetTag in TargetTag){
			foreach(GameObject candidate in GameObject.FindGameObjectsWithTag(targetTag)){
				if(candidate == gameObject || !candidate.activeInHierarchy)
					continue;
				float distance = (candidate.transform.position - transform.position).magnitude;
				if(distance < best){
					best = distance;
					nearest = candidate;
				}
			}
		}
		if(nearest)
			Target = nearest;
	}
}
