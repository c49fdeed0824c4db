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
	}

	public void NextWeapon(){
	}

	public void OnFire(){
	}

	public void FireStop(){
	}
}
