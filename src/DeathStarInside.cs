/*
 * Shows the Shidle object only when GameManager.fail_type equals FAIL_TOWER.
 */
using UnityEngine;

public class DeathStarInside : MonoBehaviour {

		public GameObject Shidle;

		// Use this for initialization
		void Start () {
				if(GameManager.fail_type==GameManager.FAIL_TOWER){
						Shidle.SetActive(true);
				}
		
		}
}
