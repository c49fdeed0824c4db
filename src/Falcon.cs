/*
 * Drives the ship in two independent modes: when is_escape is set, it flies forward at a rising
 * speed; when is_into_deathstar is set, it ends the game on reaching the target.
 */
using UnityEngine;

public class Falcon : MonoBehaviour {

		public GameObject FalconObj;

		public bool is_escape;
		public bool is_into_deathstar;

		private float MoveSpeed=10;

		void Start () {
				if(is_escape){
					// An escaping ship removes itself after 20 seconds.
					Destroy(FalconObj,20.0f);
				}
		}
		
		void Update () {
				if(is_escape){
						FalconObj.transform.Translate (Vector3.forward * Time.deltaTime * MoveSpeed);
						// Speed eases toward 300. At 60 frames per second the first frame gives 10
						// + 290 × 0.0167 ≈ 14.8.
						MoveSpeed=Mathf.Lerp(MoveSpeed,300,Time.deltaTime);
				}
		}

		void OnTriggerEnter (Collider collision) {

				if(is_into_deathstar){
						if((collision.gameObject.tag == "DeathStar")||(collision.gameObject.tag == "Exit")){
								GameManager gm = (GameManager) FindObjectOfType (typeof(GameManager));
								gm.GameOver();
								// Removes this component's object, not FalconObj, one second after
								// calling GameOver.
								Destroy(gameObject,1.0f);
						}
				}

		}
}
