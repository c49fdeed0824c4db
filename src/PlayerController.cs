/*
 * Turns player input into commands for the attached FlightSystem and reacts to trigger volumes the
 * ship passes through. Start caches scene objects, takes the current device tilt as neutral,
 * scales the screen against a 542 by 325 reference and applies menu settings. Each frame, Update
 * sends input down the mobile or desktop path and launches the weapon while the static fire flag
 * is set. UI buttons and joystick events only change stored state that those paths read.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]

public class Boundary 
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

[RequireComponent (typeof(FlightSystem))]

public class PlayerController : MonoBehaviour 
{
	private FlightSystem flight;		//內建飛行系統
	private FlightView	View;
	private GameManager gamem;

	public bool SimpleControl=false;
	public bool Acceleration=false;
    public bool Active = true;

	/// <summary>
	/// Keeps DirectVelocity as the FlightSystem had it at Start. SimpleControl forces that setting
	/// off each frame, and this value restores it otherwise.
	/// </summary>
	bool directVelBack;

	public float AccelerationSensitivity = 5f;

	private Vector3 _InputDir;
	private bool tilt_test=true;

	public GUISkin skin;
	private GUIStyle ballsFont;

	private PlayerController play;
	private WeaponController weapon;

	public GameObject S_Wep_But;
	public GameObject Fire_But;
	public Sprite cancel;

	float screenw;
	float screenh;

	public const float STANDARD_SCREEN_WIDTH = 542f;
	public const float STANDARD_SCREEN_HEIGHT = 325f;

	/// <summary>
	/// Static, so every instance shares it. For example, a 1084 by 650 screen gives a scale of (2,
	/// 2).
	/// </summary>
	public static Vector2 screenScale;

	/// <summary>
	/// Set in Start. The first frame with no Z press on desktop, or with no touches on mobile,
	/// clears it and drops to normal speed once.
	/// </summary>
	private bool speedup_flg;

    private Vector2 dir;

	public GameObject	EnemyG;
	public GameObject FriendG;

	////////水平微調
	private Vector3 wantedDeadZone=Vector3.zero;
	private Matrix4x4 calibrationMatrix;

	// Use this for initialization
	void Start () 
	{
		but_onfire = false;
		play = (PlayerController )FindObjectOfType(typeof(PlayerController));
		weapon = play.GetComponent<WeaponController>();  

		gamem=(GameManager)FindObjectOfType(typeof (GameManager));

		flight = GetComponent<FlightSystem>();

		View				= (FlightView) FindObjectOfType(typeof(FlightView));
		
		if(weapon == null){
			Debug.Log("weapon = null");
		}else{
			Debug.Log("weapon is good");
		}

		if(tilt_test){
			calibrateAccelerometer();
		}

		if (flight)
		{
			directVelBack = flight.DirectVelocity;
		}

		flight.SimpleControl = SimpleControl;

		Debug.Log ("Screen Width=" + Screen.width);
		Debug.Log ("Screen Height=" + Screen.height);
		screenw = Screen.width;
		screenh = Screen.height;
		screenScale.x = screenw / STANDARD_SCREEN_WIDTH;
		screenScale.y = screenh / STANDARD_SCREEN_HEIGHT;

		// A menu value is used only when it is strictly between 0 and 10. A value of 0, 10 or
		// anything outside that range falls back to 5.
		if(MenuStart.control_sen>0 && MenuStart.control_sen<10)
			AccelerationSensitivity=MenuStart.control_sen;
		else
			AccelerationSensitivity=5f;

		speedup_flg=true;
		JetEffectControl(2);

		ballsFont = new GUIStyle();
		ballsFont.fontSize = Screen.height/10;
		ballsFont.normal.textColor = Color.magenta;

		// Under weapon lock the switch button shows the cancel sprite, and But_Switch_Wep returns
		// without switching.
		if(GameManager.weapon_lock){
			Image[] rendererComponents = S_Wep_But.GetComponentsInChildren<Image>();
			foreach (Image component in rendererComponents)
				component.sprite = cancel;
		}

		if (MenuStart.isctype1 == 1)
			Acceleration = false;
		else
			Acceleration = true;
        
        if (View)
        {
            View.SwitchDefaultCameras();
        }
    }

	private void calibrateAccelerometer(){
		wantedDeadZone=Input.acceleration;
		// Unity reports about (0, 0, -1) for a device lying flat face up. The inverse of the
		// rotation from that vector to the current reading maps the current pose back onto it,
		// which makes that pose the zero point.
		Quaternion rotateQuaternion=Quaternion.FromToRotation(new Vector3 (0f, 0f, -1f), wantedDeadZone);
		Matrix4x4 matrix=Matrix4x4.TRS(Vector3.zero,rotateQuaternion,Vector3.one);
		calibrationMatrix=matrix.inverse;
	}

	private Vector3 getAccelerometer(Vector3 accelerator){
		return calibrationMatrix.MultiplyVector(accelerator);
	}

	// Update is called once per frame
	void Update() 
	{
		if (!flight || !Active) return;
		
		// A phone steers by touch or tilt; a desktop build by the keyboard.
		if (Application.isMobilePlatform)
			MobileController();
		else
			DesktopController();
		
		if (but_onfire)
		{
			flight.WeaponControl.LaunchWeapon();
		}
	}

	void OnEnable(){
		Debug.Log ("Easy touch on enable");
	}

	void OnDisable(){
		Debug.Log ("Easy touch on disable");
	}

	private float joyPostionX;
	private float joyPostionY;
	/// <summary>
	/// Only the stick named Move_Turn_Joystick is stored. MobileController reads these axes, and
	/// the move-end callback zeroes them.
	/// </summary>
	void On_JoystickMove(MovingJoystick move){
		if(move.joystickName!="Move_Turn_Joystick")
			return;

		joyPostionX=move.joystickAxis.x;
		joyPostionY=move.joystickAxis.y;
	}

	void On_JoystickMoveEnd(MovingJoystick move){
		if(move.joystickName!="Move_Turn_Joystick")
			return;
		
		joyPostionX=0;
		joyPostionY=0;
	}

	float tempx =0;
	float tempy =0;
	///
	/// 桌面模式操作
	///
	void DesktopController() 
	{
		tempx = Input.GetAxis ("Horizontal");
		tempy = Input.GetAxis ("Vertical");
		
		// A reverse flag of 0 inverts the axis here, so by default pressing up (Vertical +1)
		// steers with -1.
		if(MenuStart.isYReverse==0)
			tempy*=-1;
		if(MenuStart.isXReverse==0)
			tempx*=-1;
		
		flight.AxisControl(new Vector2(tempx, tempy));	//方向控制
		
		if(SimpleControl){
			flight.DirectVelocity=false;
		}else{
			flight.DirectVelocity=directVelBack;
		}
		flight.TurnControl(tempx); 	//飛機自動轉彎

		if(Input.GetButtonDown("Fire2")){	//切換武器
			But_Switch_Wep();
		}
		if (Input.GetKeyDown(KeyCode.C) && View)
		{
			View.SwitchCameras();
		}
		
		
		if( Input.GetKeyDown(KeyCode.Z)){ //加速
			flight.SpeedUp(30f);
			JetEffectControl(2);
		}else if(speedup_flg){
			speedup_flg=false;
			JetEffectControl(1);
			flight.SpeedNormal();
		}
		
		if( Input.GetKeyUp(KeyCode.Z)){ //加速取消
			flight.SpeedNormal();
			JetEffectControl(1);
		}
		
		if( Input.GetKeyDown(KeyCode.X)){ //減速
			flight.SpeedDn(30f);
			JetEffectControl(0);
		}

		if( Input.GetKeyUp(KeyCode.X)){ //減速取消
			flight.SpeedNormal();
			JetEffectControl(1);
		}
		
	}

	///
	/// 手機模式操作
	///
	void MobileController(){
		flight.SimpleControl = SimpleControl;

		if(Acceleration){	//傾斜方向盤
			if (tilt_test)
			{
				_InputDir=getAccelerometer(Input.acceleration);
			}
			else
				_InputDir = Input.acceleration;
			
			// Example: a calibrated x of 0.2 at sensitivity 5 becomes an axis value of 1. In this
			// tilt path a flag of 1 inverts an axis.
			Vector2 dir=new Vector2(_InputDir.x, _InputDir.y)* AccelerationSensitivity;
			if(MenuStart.isXReverse==1)
				dir.x*=-1;
			if(MenuStart.isYReverse==1)
				dir.y*=-1;
			
			flight.AxisControl(dir);	//方向控制
			flight.TurnControl(dir.x); 	//飛機自動轉彎
		}else{		//圓盤搖桿方向盤
			
			// Counts touches still in progress. Zero means the stick was let go, so firing stops,
			// the axes centre and, once, speed returns to normal.
			int touches=0;
			foreach (Touch t in Input.touches) {
				if(t.phase!=TouchPhase.Ended && t.phase!=TouchPhase.Canceled)
					touches++;
			}
			
			if(touches>0){
				if(MenuStart.isXReverse==1)
					dir.x=joyPostionX*-1;
				else
					dir.x=joyPostionX;
				
				// The joystick inverts X when its flag is 1 but inverts Y when its flag is 0.
				if(MenuStart.isYReverse==0)
					dir.y=joyPostionY*-1;
				else
					dir.y=joyPostionY;

				
				if(SimpleControl){
					flight.DirectVelocity=false;
				}else{
					flight.DirectVelocity=directVelBack;
				}
			}else{
				but_onfire = false;
				
				dir.x=0;
				dir.y=0;

				if(speedup_flg){
					speedup_flg=false;
					JetEffectControl(1);
					flight.SpeedNormal();
				}
			}
			
			flight.AxisControl(new Vector2(dir.x, dir.y));	//方向控制
			flight.TurnControl(dir.x); 	//飛機自動轉彎

		}
		
	}

	///
	///切換鏡頭
	///
	public void But_Switch_Cam()
	{
		if (View)
		{
			View.SwitchCameras();
		}
	}
	///
	/// 切換武器
	///
	public void But_Switch_Wep(){

		if(GameManager.weapon_lock)
			return;

		flight.WeaponControl.SwitchWeapon();
		
		// Both the fire and switch buttons take the new weapon's icon. A weapon without an icon
		// leaves the previous sprites in place.
		if(weapon.WeaponLists[weapon.CurrentWeapon].Icon){	//有武器圖示
			Image[] rendererComponents = Fire_But.GetComponentsInChildren<Image>();
			foreach (Image component in rendererComponents)
				component.sprite = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
			
			rendererComponents = S_Wep_But.GetComponentsInChildren<Image>();
			foreach (Image component in rendererComponents)
				component.sprite = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
		}			

	}

	/// <summary>
	/// The on-screen speed buttons pass 3 where the Z and X keys pass 30.
	/// </summary>
	public void But_SpeedUp_P(){
		flight.SpeedUp(3f);
		JetEffectControl(2);
	}
	public void But_SpeedUp_R(){
		flight.SpeedNormal();
		JetEffectControl(1);
	}
	public void But_SpeedDn_P(){
		flight.SpeedDn(3f);
		JetEffectControl(0);
	}
	public void But_SpeedDn_R(){
		flight.SpeedNormal();
		JetEffectControl(1);
	}
	
	
	public void But_Fire_P(){
		but_onfire = true;
	}
	public void But_Fire_R(){
		but_onfire = false;
	}
	
	void JetEffectControl(int speed){
	}
	
	public string DeathStarTag="DeathStar";
	public string TrenchTag="TrenchArea";
	public string ExitTag="Exit";
	public string BlackholeTag="Blackhole";

    void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag==DeathStarTag){
			gamem.Into_DeathStar();
			gameObject.transform.position=new Vector3(0,-2,-6533);
		}
	}
	
	/// <summary>
	/// Runs every physics step while overlapping, so at Unity's default of 50 steps per second a
	/// blackhole deals about 250 damage per second.
	/// </summary>
	void OnTriggerStay(Collider collision){
		if( collision.gameObject.tag==BlackholeTag){
			if(GetComponent<DamageManager>()){
				GetComponent<DamageManager>().ApplyDamage(5, collision.gameObject,false);
			}
		}else if(collision.gameObject.tag=="NoG_Area"){
			EnemyG.SetActive(false);
			FriendG.SetActive(false);
		}
		
	}
	
	void OnTriggerExit(Collider collision){
		
		if(collision.gameObject.tag==ExitTag){
			gamem.Out_DeathStar();
		}else if( collision.gameObject.tag==TrenchTag){
			if(GetComponent<DamageManager>()){
				GetComponent<DamageManager>().ApplyDamage(100000, collision.gameObject,false);
			}
		}else if(collision.gameObject.tag=="NoG_Area"){
			EnemyG.SetActive(true);
			FriendG.SetActive(true);
		}

	}

	/// <summary>
	/// Static and shared by every instance. The UIButton fire handlers set it, and Start clears it,
	/// as does the joystick path when no touch remains.
	/// </summary>
	public static bool but_onfire=false;
}
