using UnityEngine;

public class FlightScript : MonoBehaviour {

		public float AmbientSpeed=100; //Constant speed unaffected by user input
		public float RotationSpeed=100; //Constant rotation   unaffected by user input

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Runs on the physics step, so each angle change scales with fixedDeltaTime.
	/// </summary>
	void FixedUpdate() {     
		UpdateFunction();
	}


	void UpdateFunction(){	
					Quaternion Rotation = Quaternion.identity ;
							 float RollChange = 0.0f ;
							 float PitchChange = 0.0f ;
							 float YawChange = 0.0f ;

							// Horizontal input feeds both roll and yaw, so banking and turning
							// always happen together.
							RollChange = Input.GetAxis("Horizontal") * (Time.fixedDeltaTime * RotationSpeed);
							PitchChange = Input.GetAxis("Vertical") * (Time.fixedDeltaTime * RotationSpeed);
							YawChange = Input.GetAxis ("Horizontal") * (Time.fixedDeltaTime * RotationSpeed);
							// Pitch and roll are negated. Axis 1 at RotationSpeed 100 with 0.02 s
							// steps gives 2 degrees per step.
							Rotation.eulerAngles = new Vector3(-PitchChange , YawChange  ,-RollChange);
							 Vector3 Direction = Vector3.forward;
							 //Rotate the direction by the rotation specified by user input
							 Direction = GetComponent<Rigidbody>().rotation * Direction;
							 GetComponent<Rigidbody>().rotation *= Rotation;
							 GetComponent<Rigidbody>().velocity = Direction * AmbientSpeed;
	}

}
