/*
 * Sets the laser trail length to 0.25 seconds a quarter second after the laser spawns.
 */
using UnityEngine;

public class LaserNew : MonoBehaviour {

		public TrailRenderer lasertrail;

		// Use this for initialization
		void Start () {
				Invoke("Appear",0.25f);
	}
	private void Appear () {
				lasertrail.time = 0.25f;
	}
	
}
