using UnityEngine;

public class LaserChoice : MonoBehaviour {

		public GameObject LaserNew;

	// Use this for initialization
	void Start () {
				// LaserNew is switched on as soon as this component starts, unconditionally.
				LaserNew.SetActive(true);

	}
}
