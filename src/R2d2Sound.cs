/*
 * Plays a random droid sound every 7 to 14 seconds while the linked camera is enabled, with the
 * first attempt after 5 seconds.
 */
using UnityEngine;

public class R2d2Sound : MonoBehaviour {

		public AudioClip[] sound_r2d2;
		public GameObject thiscamera;
	
	// Use this for initialization
	void Start () {
				InvokeRepeating("R2D2Sound",5.0f,0);
	}
	
		void R2D2Sound(){
				// When modestatic is non-zero, this returns before rescheduling, so no further
				// sounds are attempted.
				if(GameUI.modestatic!=0){
						return ;
				}
				if(thiscamera.GetComponent<Camera>().enabled){
						GetComponent<AudioSource>().PlayOneShot(sound_r2d2[Random.Range(0,sound_r2d2.Length)]);
				}
				// The integer version of Random.Range excludes its upper bound, so the delay is 7
				// to 14 whole seconds.
				InvokeRepeating("R2D2Sound",Random.Range(7,15),0);
		}
}
