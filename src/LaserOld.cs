/*
 * Makes the laser visible by enabling its renderer 0.05 seconds after it spawns.
 */
using UnityEngine;

public class LaserOld : MonoBehaviour {

	// Use this for initialization
	void Start () {
				InvokeRepeating("Appear",0.05f, 0);
	}
	
	void Appear () {
			transform.GetComponent<Renderer>().enabled = true; 

	}
	
}
