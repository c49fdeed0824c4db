/*
 * Plays the optional background clip at volume 0.8 on start and quits on escape. On each GUI pass
 * it draws a full-screen background and a 100x100 top-left button that clicks and loads
 * "selectlv".
 */
using UnityEngine;

public class SelectLV : MonoBehaviour
{
	public GUISkin skin;
	public AudioClip sound_btn;

	public Texture2D bg;
	public AudioClip sound_bg;

	void Start () {
	 
	 if(sound_bg){
			GetComponent<AudioSource>().clip = sound_bg;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume= 0.8f;
		}
	}

	void Update() {
		if (Input.GetKey ("escape")) {
			Application.Quit();       
		}
		
	}
	void OnGUI(){//select mission gui, makesure selected mission is pass or lock by MenuStart.
		GUI.skin=skin;
		
	  	if(bg){
	       GUI.DrawTexture(new Rect(0,0, Screen.width,Screen.height),bg);
	   }
	   
	if(GUI.Button(new Rect(0,0,100,100),"","btn_gateo")){
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		Application.LoadLevel("selectlv");
	}
	                
		
		
	}
}
