/*
 * Relays UI button events to the scene's PlayerController, finding it by type on every click. One
 * must exist, because the result is used without a null check.
 */
using UnityEngine;

public class UIButton : MonoBehaviour {
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ModeSwitcher(){
		((PlayerController)FindObjectOfType(typeof(PlayerController))).But_Switch_Cam();
	}

	public void NextWeapon(){
		((PlayerController)FindObjectOfType(typeof(PlayerController))).But_Switch_Wep();
	}

	public void OnFire(){
		((PlayerController)FindObjectOfType(typeof(PlayerController))).But_Fire_P();
	}

	public void FireStop(){
		((PlayerController)FindObjectOfType(typeof(PlayerController))).But_Fire_R();
	}
}
