/*
 * Removes ShieldPatrick when a tower is reported down.
 */
using UnityEngine;

public class Frigate : MonoBehaviour {

	public GameObject ShieldPatrick;

	public void Tower_Down(){
			Destroy (ShieldPatrick);
	}

}
