/*
 * Rewards the player and sets off linked scene changes when this enemy dies, then hands over to
 * the base death handling. A kill counts only when the killer has a PlayerManager. In that case
 * score is added, the player's HP is raised up to its maximum, and each enabled flag destroys or
 * broadcasts to the object assigned to it. A kill by anything else goes straight to the base call.
 */
using UnityEngine;

public class EnemyDead : FlightOnDead {
	public bool isHole=false;
	public GameObject DeathStarObj;

	public bool isTransport=false;
	public GameObject TransportObj;

	public bool is_Corvette_Tower=false;
	public GameObject CorvetteObj;

	public bool isFrigateTower=false;
	public GameObject SensorUnitObj;

	public bool is_Sensor_Unit=false;
	public GameObject FrigateObj;

	public int ScoreAdd=250;
	public int hpAdd=20;

	PlayerController play;

	// Use this for initialization
	void Start () {
		play=(PlayerController)FindObjectOfType(typeof(PlayerController));
	}

	public override void OnDead(GameObject killer){
		if(killer && killer.gameObject.GetComponent<PlayerManager>()){
			
			GameManager m=(GameManager)FindObjectOfType(typeof(GameManager));
			m.AddScore(ScoreAdd,gameObject.name);
			if(hpAdd>0 && play){
				play.GetComponent<DamageManager>().HP+=hpAdd;
				// Example: HP 90 with HPmax 100 and hpAdd 20 gives 110, which is clamped back to
				// 100.
				if(play.GetComponent<DamageManager>().HP>play.GetComponent<DamageManager>().HPmax){
					play.GetComponent<DamageManager>().HP=play.GetComponent<DamageManager>().HPmax;
				}
				GameUI ui=(GameUI)FindObjectOfType(typeof(GameUI));
				ui.ShowHP(hpAdd);
			}
			if(isHole) {
				Destroy (DeathStarObj);
			}
			if(isTransport) {
				Destroy (TransportObj);
			}
			if(is_Corvette_Tower) {
				CorvetteObj.BroadcastMessage("Tower_Down");
			}
			if(isFrigateTower) {
				SensorUnitObj.BroadcastMessage("Tower_Down");
				SensorUnitObj.BroadcastMessage("Shield2_Gone");
			}
			if(is_Sensor_Unit) {
				Destroy (FrigateObj);
			}
        }
		
		base.OnDead(killer);
	}
	
}
