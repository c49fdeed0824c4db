/*
 * On player death, enables the assigned fallback camera and audio listener, then calls GameOver.
 * The base handler runs only if a GameManager is found.
 */
using UnityEngine;

public class PlayerDead : FlightOnDead {
    public GameObject ExternalAudio;
    // Use this for initialization
    void Start () {
	}

	public override void OnDead(GameObject killer){
		if(ExternalAudio){
			ExternalAudio.GetComponent<AudioListener>().enabled=true;
			ExternalAudio.GetComponent<Camera>().enabled=true;
		}
		
		GameManager m=(GameManager)FindObjectOfType(typeof(GameManager));
		if(m) {
			m.GameOver();
			
			base.OnDead(killer);
		}
	}
}
