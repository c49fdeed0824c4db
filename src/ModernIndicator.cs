/*
 * Draws the cockpit HUD with immediate-mode GUI and switches the radar on or off by view mode.
 * Start sizes every rectangle once from the screen size at that moment. OnGUI then draws only
 * while GameUI.modestatic is 0 and Show is set, reading Mode, Crosshair_in and flight from
 * Indicator.
 */
using UnityEngine;


public class ModernIndicator : Indicator {
	public GUISkin skin;
	public int MaxSpeed = 1000;
    public Texture2D XwingTargetTexture;
    Texture2D HlineTexture;
    public Texture2D HlineStepTexture;

    public Texture2D gui_but;
    public Texture2D gui_speed;

    float hud_w;
    float hud_h;
    float hud_x;
    float hud_y;

    float speed_w;
    float speed_h;
    float speed_x;
    float speed_y;

    float speed2_w;
    float speed2_h;
    float speed2_x;
    float speed2_y;

    float hlinex, hliney, hlinew, hlineh;

    void Start () {

        // The HUD is a square as tall as the screen, centred; at 1920x1080 it is 1080 wide at
        // x=960-540=420, y=0.
        hud_w = Screen.height * 1.0f;
        hud_h = Screen.height * 1.0f;
        hud_x = Screen.width / 2 - hud_w / 2;
        hud_y = Screen.height / 2 - hud_h / 2;

        speed_w = Screen.width * 0.15f;
        speed_h = Screen.height * 0.05f;
        // The speed bar sits at the right edge with a gap of 0.2 of its width; at 1920 wide,
        // speed_w=288 and x=1920-345.6=1574.4.
        speed_x = Screen.width - speed_w * 1.2f;
        speed_y = Screen.height / 2 - speed_h * 1.5f;

        // The inner fill is 80% of the outer bar and centred inside it.
        speed2_w = speed_w * 0.8f;
        speed2_h = speed_h * 0.8f;
        speed2_y = speed_y + speed_h / 2 - speed2_h / 2;
        speed2_x = speed_x + speed_w / 2 - speed2_w / 2;

        HlineTexture = XwingTargetTexture;

        hlinew = Screen.height * 0.1f;
        hlineh = Screen.height * 0.1f;
        hlinex = Screen.width / 2 - hlinew / 2;
        hliney = Screen.height / 2 - hlineh / 2;
    }

	void OnGUI () {

        if (GameUI.modestatic != 0)
            return;

        if(Show){
			if(skin){
				GUI.skin = skin;
			}

			switch(Mode){

				case NavMode.Third:

                RadarSystem.show_radar = false;
                    break;

				case NavMode.Cockpit:

                RadarSystem.show_radar = true;

			        if(Crosshair_in){                    
				        GUI.DrawTexture(new Rect(hud_x, hud_y, hud_w, hud_h),Crosshair_in);
			        }

					DrawNavEnemy();

                    // Only the horizon line is rotated by the roll angle around the screen centre;
                    // restoring the matrix keeps the speed bar and label upright.
                    Matrix4x4 matrixBackup = GUI.matrix;

                    GUIUtility.RotateAroundPivot(transform.rotation.eulerAngles.z , new Vector2(Screen.width / 2, Screen.height / 2));

                    if (HlineTexture)
                    {
                        GUI.DrawTexture(new Rect(hlinex, hliney, hlinew, hlineh), HlineTexture);
                    }
                    GUI.matrix = matrixBackup;

                    GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                    GUI.skin.label.fontSize = (int)(speed_h * 0.4f);

                    // Speed is clamped to MaxSpeed and then capped at 210, so with MaxSpeed 1000
                    // the fill covers at most 21% of speed_w; for example 105 gives
                    // 105*288/1000=30.24 px.
                    float speed = Mathf.Clamp(flight.gameObject.GetComponent<Rigidbody>().velocity.magnitude, 0, MaxSpeed);
                    if (speed >= 210)
                    {
                        speed = 210;
                    }


                    float speed_show = speed * speed_w / MaxSpeed;

                    GUI.DrawTexture(new Rect(speed_x, speed_y, speed_w, speed_h), gui_but);
                    GUI.DrawTexture(new Rect(speed2_x, speed2_y, speed_show, speed2_h), gui_speed);

                    // The label shows the raw velocity magnitude to two decimals, not the capped
                    // value.
                    GUI.Label(new Rect(speed_x, speed_y, speed_w, speed_h), flight.gameObject.GetComponent<Rigidbody>().velocity.magnitude.ToString("0.00") + " SPD");

                    break;

				case NavMode.None:
                RadarSystem.show_radar = false;
                break;
			}
		}
	}
}
