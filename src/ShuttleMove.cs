/*
 * Moves the object toward a fixed world point at MoveSpeed units per second.
 */
using UnityEngine;

public class ShuttleMove : MonoBehaviour {

		private Vector3 targetPosition;
		public float MoveSpeed=100;

		void Start () {
				targetPosition = new Vector3(700,-150,-1000);
		}

		// Update is called once per frame
		void Update () {
				// Moves at most MoveSpeed × deltaTime units per frame and stops exactly on the
				// target, never overshooting.
				transform.position = Vector3.MoveTowards (transform.position,targetPosition,Time.deltaTime * MoveSpeed);
		}

}
