/*
 * Main menu that draws a logo and three stacked buttons, each loading the scene of a game mode;
 * Start computes the button layout once and OnGUI redraws it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mainmeu : MonoBehaviour 
{
	public GUISkin skin;
	public Texture2D Logo;
	private float iconX, iconY1,iconY2,iconY3, iconW,iconH;
	// Use this for initialization
	void Start ()
	{
		iconW = Screen.width/2;
		iconX = Screen.width/2 - (Screen.width/2)/2;
		// The three buttons share the lower half of the screen with 20 px gaps. At 720 px height,
		// iconH = (360 - 80) / 3 = 93 in integer math, giving tops at 380, 493 and 606.
		iconH = ((Screen.height/2)-80)/3;
		iconY1 = (Screen.height/2) + 20 ;
		iconY2 = iconY1 + iconH + 20 ;
		iconY3 = iconY2 + iconH + 20 ;
		Debug.Log("Screen width="+Screen.width);
		Debug.Log("iconX="+iconX);
		Debug.Log("iconW="+iconW);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void OnGUI()
	{
		if(skin)
			GUI.skin = skin;
		GUI.skin.label.fontSize = Screen.height/10;
		GUI.skin.button.fontSize = Screen.height/10;
		GUI.DrawTexture(new Rect(Screen.width/2 - Logo.width/2,Screen.height/2 - 150,Logo.width,Logo.height),Logo);
		if(GUI.Button(new Rect(iconX, iconY1, iconW, iconH),"Classic" ))
		{
			SceneManager.LoadScene("Classic");
		}
		
		if(GUI.Button(new Rect(iconX, iconY2, iconW, iconH),"Modern" ))
		{
			SceneManager.LoadScene("Modern");
		}
		
		if(GUI.Button(new Rect(iconX, iconY3, iconW, iconH),"Invasion" ))
		{
			SceneManager.LoadScene("Invasion");
		}
	}
}
