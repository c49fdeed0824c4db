/*
 * Removes this ship once both of its shield towers are down, spawning an effect in its place and
 * awarding ScoreAdd points.
 */
using UnityEngine;

public class Corvette : MonoBehaviour {

		public GameObject CorvetteObj;
		public GameObject Effect;

		public int ScoreAdd=200;

		private int Shield_G_Num;

		void Start () {
				Shield_G_Num=2;
		}

		public void Tower_Down(){
				// Each call counts one tower, so a second call for the same tower also reaches
				// zero.
				Shield_G_Num--;
				if(Shield_G_Num<=0){
						Destroy (CorvetteObj);
						// Destroy takes effect at the end of the frame, so the position and
						// rotation can still be read here.
						Instantiate (Effect,CorvetteObj.transform.position,CorvetteObj.transform.rotation);
						GameManager gm = (GameManager) FindObjectOfType (typeof(GameManager));
						gm.AddScore(ScoreAdd,gameObject.name);
				}
		}

}
