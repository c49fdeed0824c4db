/*
 * Sets up the station's shields and enemy groups according to GameManager.fail_type, then counts
 * shield generators as they fall. Two generators must go down. When both are gone, the
 * ShieldPatrick object is removed and Shield_Gone is broadcast to this object and its children. If
 * the fail type is FAIL_SHIELD, the game is also ended.
 */
using UnityEngine;

public class StarDestroy : MonoBehaviour {

		public GameObject Shield1;
		public GameObject Shield11;
		public GameObject Shield2;
		public GameObject Shield22;
		public GameObject ShieldPatrick;
		public GameObject EnemyG1;
		public GameObject EnemyG2;

		/// <summary>
		/// Generators still standing, starting at 2 and reduced by Shield1_Dead and Shield2_Dead.
		/// </summary>
		private int Shield_G_Num;

		// Use this for initialization
		void Start () {
				Shield_G_Num=2;
				// With FAIL_SD, the shields start out already gone, so children receive
				// Shield_Gone immediately and only EnemyG2 is shown.
				if(GameManager.fail_type==GameManager.FAIL_SD){
						Destroy(Shield1);
						Destroy(Shield2);
						Destroy(Shield11);
						Destroy(Shield22);
						Destroy(ShieldPatrick);
						BroadcastMessage("Shield_Gone");
						EnemyG1.SetActive(false);
						EnemyG2.SetActive(true);
				} else if(GameManager.fail_type==GameManager.FAIL_SHIELD){
						EnemyG1.SetActive(true);
						EnemyG2.SetActive(false);
				} else {
						EnemyG1.SetActive(false);
						EnemyG2.SetActive(false);
				}
		}
	
		/// <summary>
		/// Each call decrements the counter whatever was destroyed before, so calling this method
		/// twice also reaches zero.
		/// </summary>
		public void Shield1_Dead(){
		Destroy(Shield1);
		Shield_G_Num--;
				if(Shield_G_Num<=0){
					Destroy(ShieldPatrick);
					BroadcastMessage("Shield_Gone");

					if(GameManager.fail_type==GameManager.FAIL_SHIELD){
							GameManager gm = (GameManager) FindObjectOfType (typeof(GameManager));
							// The game is only ended when a GameManager exists in the scene.
							if(gm!=null){
									gm.GameOver();
							}
					}

	}
	}

		/// <summary>
		/// Mirrors Shield1_Dead for the second generator and shares the same counter.
		/// </summary>
		public void Shield2_Dead(){
			Destroy(Shield2);
			Shield_G_Num--;
				if(Shield_G_Num<=0){
					Destroy(ShieldPatrick);
					BroadcastMessage("Shield_Gone");
					if(GameManager.fail_type==GameManager.FAIL_SHIELD){
							GameManager gm = (GameManager) FindObjectOfType (typeof(GameManager));
							if(gm!=null){
									gm.GameOver();
							}
					}

	}
	}
}
