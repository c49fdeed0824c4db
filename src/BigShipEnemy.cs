using UnityEngine;

public class BigShipEnemy : MonoBehaviour {

		public GameObject EnemyG;
		public GameObject FriendG;

		/// <summary>
		/// Runs on each physics step while the collider stays inside, so the activation repeats
		/// harmlessly.
		/// </summary>
		void OnTriggerStay (Collider collision){
				if(collision.gameObject.tag == "User"){
						EnemyG.SetActive(true);
						FriendG.SetActive(true);
				}
		}

		void OnTriggerExit (Collider collision){
				if(collision.gameObject.tag == "User"){
						EnemyG.SetActive(false);
						FriendG.SetActive(false);
				}
		}
}
