/*
 * Draws the in-game HUD and the pause, game-over and victory dialogs with immediate-mode GUI,
 * choosing what to show from the integer Mode. Awake sizes every rectangle once from the screen
 * size and the chosen fighter's level, and sets up the joystick and speed buttons. OnGUI then
 * redraws on each pass. When the remaining target count reaches zero, OnGUI saves progress and
 * score to MenuStart and PlayerPrefs once and switches to Mode 3, which matches no case and draws
 * nothing. DelayWin opens the victory dialog two seconds later, while ShowHP and HideHP run the
 * timed HP+ notice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameUI : MonoBehaviour 
{
	public GUISkin skin;
	/// <summary>
	/// Screen state read by OnGUI: 0 is play, 1 is the game-over or completed dialog, 2 is the
	/// pause or victory dialog, and 3 is the wait between winning and the victory dialog.
	/// </summary>
	public int Mode;
	
	public Texture2D gui_hpgood, gui_hplow, gui_hpbot;
	public GameObject S_Cam_But, S_Wep_But,SpeedUp_But,SpeedDn_But,SpeedUp2_But,SpeedDn2_But, Fire_But,Pause_But;
	public Texture2D gui_dialogb;
	public AudioListener audioL;
	public Texture2D target_wing,target_frigate,target_cannon,target_turbol,target_tower,target_falcon,target_corvette,target_transport;
	/// <summary>
	/// Health bar geometry: the outer frame, and an inner fill area 90% as wide and 80% as tall,
	/// centred inside it.
	/// </summary>
	private  float lifepx, lifepy,lifeph, lifepw, lifepy2,lifeph2, lifepx2,lifepw2;
	private float hp_x, hp_y, hp_w, hp_h;
	private float reloadx,reloady,reloadw,reloadh;
	private float kill_w,kill_h,kill_x,kill_y;
		
	private Rect rectDialogf;
	private Rect rectDialogb;
	private float dialogx;
	private float dialogy1;
	private float dialogy2;
	private float dialogw;
	private float dialogh;
	/// <summary>
	/// Set when a win is recorded so that the progress block in OnGUI runs only once; Awake clears
	/// it for each new GameUI.
	/// </summary>
	public static bool victory;
	private bool hp_add_flg;
	private int HP_Add;
    public static int modestatic = 0;
    private GameManager game;
	private PlayerController play;
	private WeaponController weapon;
	private FlightSystem flight;
	private bool distance_bol;
    public float DistanceRate = 20;
    private AndroidJavaClass cls_TheActivity;
	private Texture2D target_icon;
    private EasyJoystick mjoystick;
   
    void Awake()
	{
		Mode = 0;
		victory = false;
		hp_add_flg = false;
		game = (GameManager)FindObjectOfType(typeof (GameManager));
		
		play = (PlayerController)FindObjectOfType(typeof(PlayerController));
		flight = (FlightSystem)FindObjectOfType(typeof(FlightSystem));
		weapon = play.GetComponent<WeaponController>();
        mjoystick = (EasyJoystick)FindObjectOfType(typeof(EasyJoystick));
        // Picks the upgrade level of the selected fighter type; any type other than 1 to 5 falls
        // back to plane_lv.
        int lv = 1;
		if(MenuStart.fighter_type==1)
			lv = MenuStart.plane1_lv;
		else if(MenuStart.fighter_type==2)
			lv = MenuStart.plane2_lv;
		else if(MenuStart.fighter_type==3)
			lv = MenuStart.plane3_lv;
		else if(MenuStart.fighter_type==4)
			lv = MenuStart.plane4_lv;
		else if(MenuStart.fighter_type==5)
			lv = MenuStart.plane5_lv;
		else
			lv = MenuStart.plane_lv;
		
		// Bar width grows by 5% of the screen per level, from 30% at level 1 to 70% at level 9,
		// and stays at 75% for levels 10 to 20; any other level keeps the 30% default. Example:
		// level 3 on a 1000 px wide screen gives 400 px.
		lifepw = Screen.width*0.30f;
		switch(lv)
		{
		case 1:
			lifepw = Screen.width*0.30f;
			break;
		case 2:
			lifepw = Screen.width*0.35f;
			break;
		case 3:
			lifepw = Screen.width*0.40f;
			break;
		case 4:
			lifepw = Screen.width*0.45f;
			break;
		case 5:
			lifepw = Screen.width*0.50f;
			break;
		case 6:
			lifepw = Screen.width*0.55f;
			break;
		case 7:
			lifepw = Screen.width*0.60f;
			break;
		case 8:
			lifepw = Screen.width*0.65f;
			break;
		case 9:
			lifepw = Screen.width*0.70f;
			break;
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
		case 20:
			lifepw = Screen.width*0.75f;
			break;	
		}
		// Centres the frame and its fill. Continuing the 1000 px example: lifepx = 300, lifepw2 =
		// 360, lifepx2 = 300 + 200 - 180 = 320.
		lifepx = Screen.width/2f-lifepw/2;
		lifepy = 10;
		lifeph = Screen.height/18f;
		lifeph2 = lifeph*0.8f;
		lifepw2 = lifepw*0.90f;
		lifepy2 = lifepy+lifeph/2-lifeph2/2;
		lifepx2 = lifepx+lifepw/2-lifepw2/2;
		
		kill_h  = Screen.height * (0.15f);
		kill_w = kill_h;
		kill_x = 0;
		kill_y = 0;
		
		// Screen.width/2 and Screen.height/2 are integer divisions, so odd sizes round down before
		// becoming floats.
		hp_x = Screen.width/2;
		hp_y = (Screen.height/2)/2;
		hp_w = Screen.width*0.2f;
		hp_h = Screen.height*0.08f;

        reloadw = Screen.width * (0.3f);
        reloadh = lifeph;
        reloadx = Screen.width - reloadw;
		reloady = Screen.height/2;
				
		rectDialogb = new Rect(0,0,Screen.width,Screen.height);
		rectDialogf = new Rect(Screen.width/4,Screen.height/4,Screen.width/2,Screen.height*0.6f);
		// Buttons are 30% of the screen wide and centred, and each is a sixth of the screen tall.
		// At 720 px height: dialogh = 120, dialogy1 = 300, dialogy2 = 420.
		dialogw = (Screen.width/2)*0.6f;
		dialogx = Screen.width/2 - dialogw/2;
		dialogh = (Screen.height/2)/3;
		dialogy1 = Screen.height/4 + dialogh;
		dialogy2 = dialogy1+dialogh;

        // Joystick sizes scale with height: at 720 px the zone radius is 108, the touch size 54
        // and the dead zone 13.5.
        mjoystick.zoneRadius = Screen.height * (0.15f);
        mjoystick.TouchSize = Screen.height * (0.15f) / 2;
        mjoystick.deadZone = (Screen.height * (0.15f) / 4) / 2;
        // Control type 1 uses the joystick with the first pair of speed buttons; any other type
        // turns the joystick off and shows the second pair. DisableJoyStick and EnableJoyStick
        // later toggle only the pair chosen here.
        if (MenuStart.isctype1 == 1)
        {
            mjoystick.enable = true;
            SpeedUp_But.SetActive(true);
            SpeedDn_But.SetActive(true);
            SpeedUp2_But.SetActive(false);
            SpeedDn2_But.SetActive(false);
        }
        else
        {
            mjoystick.enable = false;
            SpeedUp_But.SetActive(false);
            SpeedDn_But.SetActive(false); 
            SpeedUp2_But.SetActive(true);
            SpeedDn2_But.SetActive(true);
        }


    }

    void Start()
	{
		// Keeps the Android class handle so the dialog buttons can later call its static
		// displayInterstitial method.
		cls_TheActivity = new AndroidJavaClass("com.brarevel.mygame.darkside.AdsStart");
		cls_TheActivity.CallStatic("LoadAd");
	}
	
	/// <summary>
	/// Called through the InvokeRepeating in the victory block, two seconds after the win.
	/// </summary>
	public void DelayWin()
	{
		Mode =  2;
	}
	public  void OnGUI()
	{
		modestatic = Mode;
		if(skin)
			GUI.skin = skin;
				
		// Font sizes follow screen height: at 720 px, boxes use 48 and buttons 42.
		GUI.skin.button.normal.textColor = Color.white;
		GUI.skin.box.fontSize = Screen.height/15;
		GUI.skin.button.fontSize = Screen.height/17;
		Vector2 os = GUI.skin.box.contentOffset;
		os.y = Screen.height/20;
		GUI.skin.box.contentOffset = os;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.normal.textColor = Color.white;
        switch (Mode)
		{
			case 0:
				if (Input.GetKeyDown(KeyCode.Escape)) {   
    				Mode = 2;
				}
			
				// victory is set first, so later passes skip this block even while the count stays
				// at zero.
				if(GameManager.game_pass_cnt<= 0 && !victory)
				{
				
					victory = true;
					Mode = 3;
					flight.Game_Victory();
					// Unlocks the next level only when the finished level is the highest one
					// reached for that difficulty, capped at maxlevel; replaying an earlier level
					// changes nothing. Difficulties other than 0, 2 and 3 share pass_lv.
					if(MenuStart.diffcult == 0)
					{
						if(MenuStart.pass0_lv == MenuStart.game_lv)
						{
							MenuStart.pass0_lv ++;
						if(MenuStart.pass0_lv>MenuStart.maxlevel)
						{
							MenuStart.pass0_lv = MenuStart.maxlevel;
						}
						}
					}
					else if(MenuStart.diffcult == 2)
					{
						if(MenuStart.pass2_lv == MenuStart.game_lv)
						{
							MenuStart.pass2_lv ++;
						if(MenuStart.pass2_lv>MenuStart.maxlevel)
						{
							MenuStart.pass2_lv = MenuStart.maxlevel;
						}
						}
					}
					else if(MenuStart.diffcult == 3)
					{
						if(MenuStart.pass3_lv == MenuStart.game_lv)
						{
							MenuStart.pass3_lv ++;
						if(MenuStart.pass3_lv>MenuStart.maxlevel)
						{
							MenuStart.pass3_lv = MenuStart.maxlevel;
						}
						}
					}
					else
					{
					if(MenuStart.pass_lv == MenuStart.game_lv)
					{
						MenuStart.pass_lv ++;
					if(MenuStart.pass_lv>MenuStart.maxlevel)
					{
						MenuStart.pass_lv = MenuStart.maxlevel;
					}
					}
					}
					MenuStart.game_score = MenuStart.game_score+game.Score;
					if(MenuStart.diffcult == 0)
					{
						PlayerPrefs.SetInt("pass0_lv",MenuStart.pass0_lv);
					}
					else if(MenuStart.diffcult == 2)
					{
					    PlayerPrefs.SetInt("pass2_lv",MenuStart.pass2_lv);
					}
					else if(MenuStart.diffcult == 3)
					{
						PlayerPrefs.SetInt("pass3_lv",MenuStart.pass3_lv);
					}
					else
					{
					    PlayerPrefs.SetInt("pass_lv",MenuStart.pass_lv);
					}
                     	
					PlayerPrefs.SetInt("game_score",MenuStart.game_score);

					// Counts kills down toward the goal in destroy100wings, floored at 0; once the
					// goal is 0 it is no longer changed or saved.
					if(MenuStart.destroy100wings>0)
					{
						MenuStart.destroy100wings -= game.Killed;
						if(MenuStart.destroy100wings<0)
						{
							MenuStart.destroy100wings = 0;
						}
						PlayerPrefs.SetInt("destroy100wings",MenuStart.destroy100wings);
					}
					InvokeRepeating("DelayWin",2,0.0f);
				}
				// While the player exists, each pass re-enables the controls and the player's
				// input, so returning to Mode 0 from pause needs no other step.
				if(play)
				{
					EnableJoyStick();
					play.Active = true;
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.skin.label.normal.textColor = Color.white;
					GUI.skin.label.fontSize = (int)(kill_h*0.3f);
					// The skywalker and double types reuse the wing icon. A type not listed draws
					// no icon, but the count is still drawn.
					if(GameManager.target_type == GameManager.TARGET_WING)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_wing);
					}
					else if(GameManager.target_type == GameManager.TARGET_TRANSPORT)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_transport);
					}
					else if(GameManager.target_type == GameManager.TARGET_TURBOL)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_turbol);
					}
					else if(GameManager.target_type == GameManager.TARGET_TOWER)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_tower);
					}
					else if(GameManager.target_type == GameManager.TARGET_FALCON)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_falcon);
					}
					else if(GameManager.target_type == GameManager.TARGET_SKYWALKER)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_wing);
					}
					else if(GameManager.target_type == GameManager.TARGET_FRIGATE)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_frigate);
					}
					else if(GameManager.target_type == GameManager.TARGET_CORVETTE)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_corvette);
					}
					else if(GameManager.target_type == GameManager.TARGET_CANON)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_cannon);
					}
					else if(GameManager.target_type == GameManager.TARGET_DOUBLE)
					{
						GUI.DrawTexture(new Rect(kill_x,kill_y,kill_w,kill_h),target_wing);
					}

					GUI.Label(new Rect(kill_x,kill_y,kill_w,kill_h)," "+GameManager.game_pass_cnt);

					if(hp_add_flg)
						GUI.Label(new Rect(hp_x,hp_y,hp_w,hp_h),"HP+"+HP_Add);
				
					// HP is clamped to 0..HPmax, so the fill never goes negative or past the
					// frame. Example: HP 30 of 100 with a 360 px fill area gives a 108 px bar and
					// a ratio of 0.3, which is not above 0.45, so the low texture is used.
					int curhp = Mathf.Clamp(play.GetComponent<DamageManager>().HP, 0, play.GetComponent<DamageManager>().HPmax);
					float lifLenP = curhp*lifepw2/play.GetComponent<DamageManager>().HPmax;
					float hpratio = (float)curhp/(float)play.GetComponent<DamageManager>().HPmax;
					GUI.DrawTexture(new Rect(lifepx,lifepy,lifepw,lifeph),gui_hpbot);
					if(hpratio >0.45f)
						GUI.DrawTexture(new Rect(lifepx2,lifepy2,lifLenP,lifeph2),gui_hpgood);
					else
						GUI.DrawTexture(new Rect(lifepx2,lifepy2,lifLenP,lifeph2),gui_hplow);
					
					GUI.skin.label.fontSize = (int)(lifeph*0.4f);
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.Label(new Rect(lifepx,lifepy,lifepw,lifeph),"HP");
					GUI.skin.label.fontSize = (int)(reloadh*0.5f);
                    // With the magazine empty and a reload under way, shows 1 - ReloadingProcess
                    // as a floored percentage, so 0.25 shows "Reloading 75%". Weapons with
                    // infinite ammo show no text either way.
                    if(weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[ weapon.CurrentWeapon].ReloadingProcess > 0)
					{
						if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
							GUI.Label(new Rect(reloadx 
							                   ,reloady
							                              ,reloadw,reloadh), 
							          "Reloading " +  
							                              Mathf.Floor((1-weapon.WeaponLists [ weapon.CurrentWeapon].ReloadingProcess)*100) + "%");
					}
					else
                    {
						if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
							GUI.Label(new Rect(reloadx 
							                   ,reloady
							                              ,reloadw,reloadh), 
							          "" + 
							                              weapon.WeaponLists [ weapon.CurrentWeapon].Ammo.ToString());
					}
				}
				else
				{
					// Until a player is found, each pass searches again and takes the weapon
					// controller from it.
					play = (PlayerController)FindObjectOfType(typeof(PlayerController));
					if(play)
						weapon = play.GetComponent<WeaponController>();
				}
				break;
			case 1:
				if(play)
				{
					play.Active = false;
				}
				DisableJoyStick();
				GUI.DrawTexture(rectDialogb,gui_dialogb);
				if(victory)
				{
					GUI.skin.label.alignment = TextAnchor.UpperCenter;
					GUI.Label(rectDialogf, "Mission completed");	
					
				}
		
				else
				{
					GUI.Box(rectDialogf, "Game Over");	
					if(GUI.Button(new Rect (dialogx, dialogy1,dialogw,dialogh),"Restart" ))
					{
						SceneManager.LoadScene(Application.loadedLevelName);
						cls_TheActivity.CallStatic("displayInterstitial");	
					}
						
					if(GUI.Button(new Rect (dialogx, dialogy2,dialogw,dialogh),"Main menu" ))
					{
						SceneManager.LoadScene ("mymenu");
						cls_TheActivity.CallStatic("displayInterstitial");
					}
				}
				break;
            case 2:
				if(play)
				{
					play.Active = false;
				}
				DisableJoyStick();		

				// Time.timeScale is global and stays at 0 across scene loads, so every button that
				// leaves this dialog restores it to 1 first.
				Time.timeScale = 0;
				// On victory, shows the score with only a way back to the menu. Otherwise the
				// pause dialog pauses all audio until Resume or Main menu clears it.
				if(victory)
				{
					GUI.skin.label.alignment = TextAnchor.UpperCenter;
					GUI.skin.label.normal.textColor = Color.yellow;
					GUI.Label(rectDialogf, "Mission completed\n\n + $"+game.Score);	
					if(GUI.Button(new Rect (dialogx, dialogy2,dialogw,dialogh),"Main menu" )){
						Time.timeScale = 1.0f;
						Mode = 0;
						SceneManager.LoadScene ("mymenu");
						cls_TheActivity.CallStatic("displayInterstitial");
					}
				}
				else
				{
					if(!AudioListener.pause)
					{
						AudioListener.pause = true;
					}
					GUI.DrawTexture(rectDialogb,gui_dialogb);
					GUI.Box(rectDialogf, "Pause");	
					if(GUI.Button(new Rect (dialogx, dialogy1,dialogw,dialogh),"Resume" ))
					{
						Mode = 0;
						Time.timeScale = 1.0f;
						AudioListener.pause = false;
					}
					
					if(GUI.Button(new Rect (dialogx, dialogy2,dialogw,dialogh),"Main menu" ))
					{
						Time.timeScale = 1.0f;
						Mode = 0;
						SceneManager.LoadScene ("mymenu");
						cls_TheActivity.CallStatic("displayInterstitial");
						AudioListener.pause = false;
					}		
				}
				break;

		}
	}

	/// <summary>
	/// Called on every GUI pass while a dialog is shown, so each SetActive runs only when the state
	/// would change.
	/// </summary>
	private void DisableJoyStick()
	{
        mjoystick.enable = false;
        if (S_Cam_But.activeSelf)
			S_Cam_But.SetActive(false);
		if (Pause_But.activeSelf)
					Pause_But.SetActive(false);
		if(S_Wep_But.activeSelf)
					S_Wep_But.SetActive(false);
        if (MenuStart.isctype1 == 1)
        {
            if (SpeedUp_But.activeSelf)
                SpeedUp_But.SetActive(false);
            if (SpeedDn_But.activeSelf)
                SpeedDn_But.SetActive(false);
        }
        else
        {
            if (SpeedUp2_But.activeSelf)
                SpeedUp2_But.SetActive(false);
            if (SpeedDn2_But.activeSelf)
                SpeedDn2_But.SetActive(false);
        }
        if (Fire_But.activeSelf)
			Fire_But.SetActive(false);
	}
	/// <summary>
	/// Turns the joystick back on only for control type 1, matching the setup in Awake.
	/// </summary>
	private void EnableJoyStick()
	{
        if (MenuStart.isctype1 == 1)
        {
            mjoystick.enable = true;
        }
        if(!S_Cam_But.activeSelf)
			S_Cam_But.SetActive(true);
		if(!Pause_But.activeSelf)
					Pause_But.SetActive(true);
		if(!S_Wep_But.activeSelf)
					S_Wep_But.SetActive(true);
        if (MenuStart.isctype1 == 1)
        {
            if (!SpeedUp_But.activeSelf)
                SpeedUp_But.SetActive(true);
            if (!SpeedDn_But.activeSelf)
                SpeedDn_But.SetActive(true);
        }
        else
        {
            if (!SpeedUp2_But.activeSelf)
                SpeedUp2_But.SetActive(true);
            if (!SpeedDn2_But.activeSelf)
                SpeedDn2_But.SetActive(true);
        }
        if (!Fire_But.activeSelf)
			Fire_But.SetActive(true);
	}
	public void PauseBut_Press()
	{
		Mode = 2;
	}
	/// <summary>
	/// Shows an "HP+" notice for about 2 seconds; a second pickup before then updates the amount and restarts the 2 seconds.
	/// </summary>
	public void ShowHP(int hpAdd)
	{
		HP_Add = hpAdd;
		hp_add_flg = true;
		CancelInvoke("HideHP");
		InvokeRepeating("HideHP",2,0.0f);
	}
	/// <summary>
	/// Runs from the timer that ShowHP starts; clearing the flag hides the notice on the next pass.
	/// </summary>
	void HideHP()
	{
		hp_add_flg = false;
	}		
};
