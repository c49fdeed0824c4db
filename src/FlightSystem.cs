using UnityEngine;

/// <summary>
/// Flies a plane: turns it by the axis input, banks it into turns and drives its Rigidbody along
/// the nose. PlayerController and AIController steer it every frame.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class FlightSystem : MonoBehaviour {
	public float Speed = 60;
	public float SpeedMax = 150;
	public float SpeedMin = 20;
	public float RotationSpeed = 60;
	public float BankAngle = 40;
	public float BankSpeed = 90;
	public bool SimpleControl;
	public bool DirectVelocity = true;
	public WeaponController WeaponControl;

	Rigidbody body;
	Vector2 axis;
	float turn;
	float bank;
	float speed;
	float speedTarget;
	float speedRate;
	bool speedChanging;
	bool victory;

	void Awake () {
		body = GetComponent<Rigidbody>();
		WeaponControl = GetComponent<WeaponController>();
	}

	public void AxisControl (Vector2 input) {
		if(victory)
			return;
		axis = new Vector2(Mathf.Clamp(input.x, -1, 1), Mathf.Clamp(input.y, -1, 1));
	}

	public void TurnControl (float input) {
		if(victory)
			return;
		turn = Mathf.Clamp(input, -1, 1);
	}

	public void SpeedUp (float rate) {
		SetSpeedTarget(SpeedMax, rate);
	}

	public void SpeedDn (float rate) {
		SetSpeedTarget(SpeedMin, rate);
	}

	/// <summary>
	/// Back toward Speed at the last rate given.
	/// </summary>
	public void SpeedNormal () {
		if(victory)
			return;
		speedChanging = false;
	}

	void SetSpeedTarget (float target, float rate) {
		if(victory)
			return;
		speedTarget = target;
		speedRate = rate;
		speedChanging = true;
	}

	/// <summary>
	/// The mission is won: the plane stops answering the controls and flies straight on.
	/// </summary>
	public void Game_Victory () {
		axis = Vector2.zero;
		turn = 0;
		victory = true;
	}

	void FixedUpdate () {
		float dt = Time.fixedDeltaTime;

		// No rate given yet: the speed follows Speed at once.
		float target = speedChanging ? speedTarget : Speed;
		float step = speedRate > 0 ? speedRate * dt : Mathf.Abs(target - speed);
		speed = Mathf.MoveTowards(speed, target, step);

		// The bank only shows: the plane turns in its unbanked frame, so a turn stays level.
		Quaternion heading = transform.rotation * Quaternion.Euler(0, 0, -bank);
		// Positive y raises the nose, positive x turns right.
		float turnStep = RotationSpeed * dt;
		heading = heading * Quaternion.Euler(-axis.y * turnStep, axis.x * turnStep, 0);
		// Turning right rolls the right wing down.
		bank = Mathf.MoveTowards(bank, SimpleControl ? 0 : -turn * BankAngle, BankSpeed * dt);
		transform.rotation = heading * Quaternion.Euler(0, 0, bank);

		Vector3 velocity = transform.forward * speed;
		if(DirectVelocity)
			body.velocity = velocity;
		else
			body.velocity = Vector3.Lerp(body.velocity, velocity, 2 * dt);
	}
}
