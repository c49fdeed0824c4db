/*
 * Applies mission consequences when a target dies, then passes to the base death handling. Effects
 * happen only for a non-null killer. Shield targets broadcast to the reactor object, and the
 * reactor destroys its linked object. The other flags end the game when GameManager.fail_type
 * matches them. Dock and shuttle targets instead share the static game_fail_cnt countdown.
 */
using UnityEngine;

public class TargetDead : FlightOnDead {
	public bool DeflectorShield1=false;
	public bool DeflectorShield2=false;
	public GameObject SolorReactor;
	
	public bool isSolorReactor=false;
	public GameObject StarDestoryObj;
	
	public bool isDeathTower=false;
	public bool is_Target_Tie=false;
	public bool is_Target_Dock=false;
	public bool is_Target_Shuttle=false;
	
	// Use this for initialization
	void Start () {
	}
	
	public override void OnDead(GameObject killer){
		if(killer){

			if(DeflectorShield1){
				SolorReactor.BroadcastMessage("Shield1_Dead");
			}
			if(DeflectorShield2){
				SolorReactor.BroadcastMessage("Shield2_Dead");
			}
			if(isSolorReactor){
				Destroy (StarDestoryObj);

				if(GameManager.fail_type==GameManager.FAIL_SD){
					GameManager m=(GameManager)FindObjectOfType(typeof(GameManager));
					if(m) {
						m.GameOver();
					}
				}
			}

			if(isDeathTower && GameManager.fail_type==GameManager.FAIL_TOWER){
				GameManager m=(GameManager)FindObjectOfType(typeof(GameManager));
				if(m) {
					m.GameOver();
				}
			}

			if(is_Target_Tie && GameManager.fail_type==GameManager.FAIL_TIE){
				GameManager m=(GameManager)FindObjectOfType(typeof(GameManager));
				if(m) {
					m.GameOver();
				}
			}

			if(is_Target_Dock){
				GameManager.game_fail_cnt--;
				Debug.Log("fail_cnt="+GameManager.game_fail_cnt);
				
				// Each dock or shuttle death lowers the shared counter. For example, starting at
				// 3, the third such death reaches 0 and calls GameOver, and any later death stays
				// at or below 0 and calls it again.
				if(GameManager.game_fail_cnt<=0){
					GameManager m=(GameManager)FindObjectOfType(typeof(GameManager));
					if(m) {
						m.GameOver();
					}
				}
			}

			if(is_Target_Shuttle){
				GameManager.game_fail_cnt--;
				Debug.Log("fail_cnt="+GameManager.game_fail_cnt);
				
				if(GameManager.game_fail_cnt<=0){
					GameManager m=(GameManager)FindObjectOfType(typeof(GameManager));
					if(m) {
						m.GameOver();
					}
				}
			}
        }
		base.OnDead(killer);
	}
}
