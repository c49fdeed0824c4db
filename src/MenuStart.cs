/*
 * Runs the main menu. Start copies saved progress, upgrades and settings from PlayerPrefs into
 * public static fields, then draws the fighter preview, the difficulty label and the lock images.
 * Button handlers change fighter_type, diffcult or game_lv, write changed values back to
 * PlayerPrefs, and redraw through Draw_Tie_Selected, DrawDiffcult and Draw_AttackLock.
 * DrawDiffcult must run before mission selection, because it sets temp_lv, which Draw_AttackLock
 * and But_SelectMissionS compare with game_lv. Confirming a mission opens the briefing panel, and
 * But_GoAttack saves game_lv and starts loading through the StartGame component on the same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuStart : MonoBehaviour
{
	/// <summary>
	/// Highest passed level for the current difficulty, copied in DrawDiffcult; mission game_lv is
	/// playable only while temp_lv &gt;= game_lv.
	/// </summary>
	private int temp_lv = 1;
	/// <summary>
	/// Bounds mission cycling (1..37) and the clamp on pass_lv; SetMissionText has one case for
	/// each value from 1 to 37.
	/// </summary>
	public static int maxlevel = 37;
	/// <summary>
	/// Initializers here only hold until Start, which overwrites every loaded field from
	/// PlayerPrefs.
	/// </summary>
	public static int game_lv = 1;
	/// <summary>
	/// Progress on Normal; DrawDiffcult pairs pass0_lv with Easy, pass2_lv with Hard and pass3_lv
	/// with Super.
	/// </summary>
	public static int pass_lv = 1;
	public static int pass0_lv = 1;
	public static int pass2_lv = 1;
	public static int pass3_lv = 1;

	public static int plane_lv = 1;
	public static int plane1_lv = 1;
	public static int plane2_lv = 1;
	public static int plane3_lv = 1;
	public static int plane4_lv = 1;
	public static int plane5_lv = 1;

	/// <summary>
	/// Start loads this with default 0 when no key is saved, so the initializer 1 only holds before
	/// Start.
	/// </summary>
	public static int isXReverse = 1;
	public static int isYReverse = 1;
	/// <summary>
	/// Volume step from 1 to 10, turned into a listener volume by Setup_Effect_Vol.
	/// </summary>
	public static int Effect_Volume = 8;

	public static int laser_lv = 1;
	public static int laser1_lv = 1;
	public static int laser2_lv = 1;
	public static int laser3_lv = 1;
	public static int laser4_lv = 1;
	public static int laser5_lv = 1;
	public static int light_lv = 1;
	public static int light1_lv = 1;
	public static int light2_lv = 1;
	public static int light3_lv = 1;
	public static int light4_lv = 1;
	public static int light5_lv = 1;

	//control mode
	public static int isctype1 = 1;
	/// <summary>
	/// Start's PlayerPrefs default is 5, not this initializer.
	/// </summary>
	public static int control_sen = 3;

	public GUISkin skin;
	public AudioClip sound_btn;
	public static bool attack_start;

	public GameObject mission;
	public GameObject TieLockInfo;
	public GameObject TieLockImg;
	public GameObject TieLockTxt;
	public GameObject CalibrateObj;

	//MainMenu
	public GameObject GoldenText;
	public GameObject MissionText;
	public GameObject MissionImg;
	public GameObject UpgradS;
	public GameObject SettingS;
	public GameObject SelectTieALL;
	public GameObject SelectTie0;
	public GameObject SelectTie1;
	public GameObject SelectTie2;
	public GameObject SelectTie3;
	public GameObject SelectTie4;
	public GameObject SelectTie5;
	public GameObject DiffcultG;

	//Select tie lock img
	public GameObject SelectMainImg;
	public GameObject Tie1Lockimg;
	public GameObject Tie2Lockimg;
	public GameObject Tie3Lockimg;
	public GameObject Tie4Lockimg;
	public GameObject Tie5Lockimg;

	/// <summary>
	/// 0..5; Draw_Tie_Selected shows tie0img for any value outside 1..5.
	/// </summary>
	public static int fighter_type = 0;

	public const int MODE_SETTINGS = 0;
	public const int MODE_UPGRADE = 1;
	public static int setting_mode;
	public static int game_score;
	/// <summary>
	/// 0 Easy, 1 Normal, 2 Hard, 3 Super; any other value is drawn as Normal by DrawDiffcult.
	/// </summary>
	public static int diffcult = 1;
	private bool diffcult_show_flg;
	//difficult
	public GameObject Diffmain;
	public GameObject EasyBut;
	public GameObject NormalBut;
	public GameObject HardBut;
	public GameObject SuperBut;
	private bool hard_lock;//show hard lock while pass mission less than 29
	public GameObject HardLockImg;
	/// <summary>
	/// Set in DrawDiffcult from pass2_lv, the Hard progress, not from pass_lv.
	/// </summary>
	private bool super_lock;//show super lock while pass mission less than 29
	public GameObject SuperLockImg;
	//select mode
	public GameObject SelectMisionG;
	public GameObject AttackText;
	public GameObject AttackLock;
	private bool select_show_flg;

	/// <summary>
	/// Tie 4 stays locked while this is above 0; Start's default is 100, and the lock text prints
	/// the current value.
	/// </summary>
	public static int destroy100wings = 99;

	/// <summary>
	/// Lock flags start true and are recomputed from progress in every DrawDiffcult call.
	/// </summary>
	private bool tie1lock = true;
	private bool tie2lock = true;
	private bool tie3lock = true;
	private bool tie4lock = true;
	private bool tie5lock = true;
	/// <summary>
	/// Reused as a scratch reference to whichever Text component is being written.
	/// </summary>
	private Text instruction;
	private Text minstruction;

	public Sprite stard1;
	public Sprite stard2;
	public Sprite frigate;
	public Sprite frigate2;
	public Sprite cannon;
	public Sprite selectn;
	public Sprite selecty;
	public Sprite tie0img;
	public Sprite tie1img;
	public Sprite tie2img;
	public Sprite tie3img;
	public Sprite tie4img;
	public Sprite tie5img;
	public Sprite awingimg;
	public Sprite bwingimg;
	public Sprite xwingimg;
	public Sprite ywingimg;
	public Sprite falconimg;
	public Sprite selectimg;
	public Sprite unselectimg;
	public Sprite calibrate;
	public Sprite deathstarimg;
	public Sprite turbotowerimg;
	public Sprite transportimg;
	public Sprite corrvetteimg;
	public Sprite protoncannonimg;
	public Sprite shuttleimg;
	public GameObject BackEnemySpawn;
	public GameObject BackFriendSpawn;

	/// <summary>
	/// Order matters: prefs are loaded first so DrawDiffcult can derive temp_lv and the lock flags
	/// from them before any button is used.
	/// </summary>
	void Start () {
		attack_start = false;
		
		game_lv = PlayerPrefs.GetInt("game_lv",1);
		
		pass_lv = PlayerPrefs.GetInt("pass_lv",1);
		
		pass0_lv = PlayerPrefs.GetInt("pass0_lv",1);
		
		pass2_lv = PlayerPrefs.GetInt("pass2_lv",1);
		pass3_lv = PlayerPrefs.GetInt("pass3_lv",1);
		
		game_score = PlayerPrefs.GetInt("game_score",0);
		
		plane_lv = PlayerPrefs.GetInt("plane_lv",1);
		plane1_lv = PlayerPrefs.GetInt("plane1_lv",1);
		plane2_lv = PlayerPrefs.GetInt("plane2_lv",1);
		plane3_lv = PlayerPrefs.GetInt("plane3_lv",1);
		plane4_lv = PlayerPrefs.GetInt("plane4_lv",1);
		plane5_lv = PlayerPrefs.GetInt("plane5_lv",1);
		
		//Settings
		isXReverse = PlayerPrefs.GetInt("isXReverse",0);
		isYReverse = PlayerPrefs.GetInt("isYReverse",1);
		Effect_Volume = PlayerPrefs.GetInt("Effect_Volume",8);
		
		laser_lv = PlayerPrefs.GetInt("laser_lv",1);
		laser1_lv = PlayerPrefs.GetInt("laser1_lv",1);
		laser2_lv = PlayerPrefs.GetInt("laser2_lv",1);
		laser3_lv = PlayerPrefs.GetInt("laser3_lv",1);
		laser4_lv = PlayerPrefs.GetInt("laser4_lv",1);
		laser5_lv = PlayerPrefs.GetInt("laser5_lv",1);
		
		light_lv = PlayerPrefs.GetInt("light_lv",1);
		light1_lv = PlayerPrefs.GetInt("light1_lv",1);
		light2_lv = PlayerPrefs.GetInt("light2_lv",1);
		light3_lv = PlayerPrefs.GetInt("light3_lv",1);
		light4_lv = PlayerPrefs.GetInt("light4_lv",1);
		light5_lv = PlayerPrefs.GetInt("light5_lv",1);
		
		//control type and sen
		isctype1 = PlayerPrefs.GetInt("isctype1",1);
		control_sen = PlayerPrefs.GetInt("control_sen",5);
		
		fighter_type = PlayerPrefs.GetInt("fighter_type",0);
		//attack mode
		diffcult = PlayerPrefs.GetInt("diffcult",1);
		
		//unlock tie
		destroy100wings = PlayerPrefs.GetInt("destroy100wings",100);
		
		
		// Only Normal progress is clamped; for example, a stored 40 becomes 37.
		if(pass_lv>maxlevel){//no more level
			pass_lv = maxlevel;
		}
		
		instruction = GoldenText.GetComponent<Text>();
		instruction.text = ""+game_score;
		instruction = AttackText.GetComponent<Text>();
			// For example, "Attack 1/37" on a fresh save.
			instruction.text = "Attack "+game_lv+"/"+maxlevel;
			
		Draw_Tie_Selected();
		
		diffcult_show_flg = false;
		select_show_flg = false;
		DrawDiffcult();
		Draw_Tie_Selected();
		
		Setup_Effect_Vol();
		
		TieLockInfo.SetActive(false);
		
		// Invoke calls by method name, so a rename of Background3D_Gen must also change this
		// string.
		Invoke("Background3D_Gen",1.5f);
		
		
	}

	/// <summary>
	/// Spawns the enemy and friendly background prefabs on the z axis, 600 and 800 units out.
	/// </summary>
	void Background3D_Gen(){
		Instantiate(BackEnemySpawn, new Vector3(0, 0, 600), Quaternion.identity);
		Instantiate(BackFriendSpawn, new Vector3(0, 0, 800), Quaternion.identity);
	}
	/// <summary>
	/// Maps the step non-linearly, so low steps fall quickly: 6 gives 0.5, 3 gives 0.1, 1 mutes.
	/// Values outside 1..10 keep the 0.8 default.
	/// </summary>
	public static void Setup_Effect_Vol(){
		float vol = 0.8f;
		switch (Effect_Volume) {
			case 10:
			vol = 1f;
			break;
			case 9:
			vol = 0.9f;
			break;
			case 8:
			vol = 0.8f;
			break;
			case 7:
			vol = 0.7f;
			break;
			case 6:
			vol = 0.5f;
			break;
			case 5:
			vol = 0.3f;
			break;
			case 4:
			vol = 0.2f;
			break;
			case 3:
			vol = 0.1f;
			break;
			case 2:
			vol = 0.02f;
			break;
			case 1:
			vol = 0f;
			break;
		}
		AudioListener.volume = vol;
	}		
	////// select tie

	void Draw_Tie_Selected(){//change image selected and set fighter flag
		
		if (fighter_type == 1){
			Image img = SelectMainImg.GetComponent<Image>();
	        img.sprite = tie1img;
	    }else if(fighter_type == 2){
			Image img = SelectMainImg.GetComponent<Image>();
	        img.sprite = tie2img;
	    }else if(fighter_type == 3){
			Image img = SelectMainImg.GetComponent<Image>();
	        img.sprite = tie3img;
	    }else if(fighter_type == 4){
			Image img = SelectMainImg.GetComponent<Image>();
	        img.sprite = tie4img;
	    }else if(fighter_type == 5){
			Image img = SelectMainImg.GetComponent<Image>();
	        img.sprite = tie5img;
	    }else{
			Image img = SelectMainImg.GetComponent<Image>();
	        img.sprite = tie0img;
		}
		
		select_show_flg = false;
		SelectTie0.SetActive(false);
		SelectTie1.SetActive(false);
		SelectTie2.SetActive(false);
		SelectTie3.SetActive(false);
		SelectTie4.SetActive(false);
		SelectTie5.SetActive(false);
	}

	void Update() {
		// GetKey is true on every frame the key is held, so holding escape quits right away.
		if (Input.GetKey ("escape")) {
			Application.Quit();       
		}
		
	}



	void Close_Ties_Select(){//close select tie menu
		select_show_flg = false;
		SelectTie0.SetActive(false);
		SelectTie1.SetActive(false);
		SelectTie2.SetActive(false);
		SelectTie3.SetActive(false);
		SelectTie4.SetActive(false);
		SelectTie5.SetActive(false);
	}
	/// <summary>
	/// Restores the same five menu groups that But_SelectMissionS hides.
	/// </summary>
	public void But_CancelLockInfo(){//user press close on mission select
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		TieLockInfo.SetActive(false);
		mission.SetActive(false);
		//restore main menu
		UpgradS.SetActive(true);
		SettingS.SetActive(true);
		SelectTieALL.SetActive(true);
		DiffcultG.SetActive(true);
		SelectMisionG.SetActive(true);
	}
	/// <summary>
	/// Toggles the six tie buttons; select_show_flg tracks whether they are shown.
	/// </summary>
	public void Select_Press(){//user press select
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		TieLockInfo.SetActive(false);
		if(select_show_flg){//already show
			Close_Ties_Select();
		}else{//not show to show
			select_show_flg = true;
			SelectTie0.SetActive(true);
			SelectTie1.SetActive(true);
			SelectTie2.SetActive(true);
			SelectTie3.SetActive(true);
			SelectTie4.SetActive(true);
			SelectTie5.SetActive(true);
		}
	}

	/// <summary>
	/// Tie 0 has no lock; PlayerPrefs is written only when the choice changes.
	/// </summary>
	public void But_SelectTie0(){//user select tie 0
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if(fighter_type!=0){
			fighter_type = 0;
			PlayerPrefs.SetInt("fighter_type",fighter_type);
		}
		Draw_Tie_Selected();
	}
	public void But_SelectTie1(){//user select tie 1
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		// When locked, the info panel shows the tie and its unlock rule. fighter_type is left as
		// it was, and Draw_Tie_Selected redraws the current fighter and closes the list.
		if(tie1lock){
			Image img = TieLockImg.GetComponent<Image>();
	        img.sprite = tie1img;
	        instruction = TieLockTxt.GetComponent<Text>();
			instruction.text = "Unlock: Pass mission 5";
			TieLockInfo.SetActive(true);
	        Draw_Tie_Selected();
		}else{
			if(fighter_type!=1){
				fighter_type = 1;
				PlayerPrefs.SetInt("fighter_type",fighter_type);
			}
			Draw_Tie_Selected();
		}
	}
	public void But_SelectTie2(){//user select tie 2
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if(tie2lock){
			Image img = TieLockImg.GetComponent<Image>();
	        img.sprite = tie2img;
	        instruction = TieLockTxt.GetComponent<Text>();
			instruction.text = "Unlock: Pass mission 10";
			TieLockInfo.SetActive(true);
	        Draw_Tie_Selected();
		}else{
			if(fighter_type!=2){
				fighter_type = 2;
				PlayerPrefs.SetInt("fighter_type",fighter_type);
			}
			Draw_Tie_Selected();
		}
		
	}
	public void But_SelectTie3(){//user select tie 3
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if(tie3lock){
			Image img = TieLockImg.GetComponent<Image>();
	        img.sprite = tie3img;
	        instruction = TieLockTxt.GetComponent<Text>();
			instruction.text = "Unlock: Pass mission 15";
			TieLockInfo.SetActive(true);
	        Draw_Tie_Selected();
		}else{
			if(fighter_type!=3){
				fighter_type = 3;
				PlayerPrefs.SetInt("fighter_type",fighter_type);
			}
			Draw_Tie_Selected();
		}
		
	}
	public void But_SelectTie4(){//user select tie 4
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if(tie4lock){
			Image img = TieLockImg.GetComponent<Image>();
	        img.sprite = tie4img;
	        instruction = TieLockTxt.GetComponent<Text>();
			// With destroy100wings at 100 this reads "...destroy 100 Wings".
			instruction.text = "Unlock: Only for best pilot.\n Survived and destroy "+destroy100wings+" Wings";
			TieLockInfo.SetActive(true);
	        Draw_Tie_Selected();
		}else{
			if(fighter_type!=4){
				fighter_type = 4;
				PlayerPrefs.SetInt("fighter_type",fighter_type);
			}
			Draw_Tie_Selected();
		}
	}
	public void But_SelectTie5(){//user select tie 5
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		if(tie5lock){
			Image img = TieLockImg.GetComponent<Image>();
	        img.sprite = tie5img;
	        instruction = TieLockTxt.GetComponent<Text>();
			instruction.text = "Unlock: Pass mission 30";
			TieLockInfo.SetActive(true);
	        Draw_Tie_Selected();
		}else{
			if(fighter_type!=5){
				fighter_type = 5;
				PlayerPrefs.SetInt("fighter_type",fighter_type);
			}
			Draw_Tie_Selected();
		}
	}

	/// <summary>
	/// Easy and Normal have no lock check, unlike Hard and Super.
	/// </summary>
	public void Button_Easy(){//select easy mode
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		//difficult change
	    if(diffcult!=0){
	    	diffcult = 0;
		    PlayerPrefs.SetInt("diffcult",diffcult);
		}
		DrawDiffcult();
	}
	public void Button_Normal(){//select normal mode
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		//difficult change
		if(diffcult!=1){
	    	diffcult = 1;
		    PlayerPrefs.SetInt("diffcult",diffcult);
		}
		DrawDiffcult();
	}
	public void Button_Hard(){//select hard mode
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		//difficult change
		if(hard_lock){//if lock hard mode
			return;
		}
		if(diffcult!=2){
	    	diffcult = 2;
		    PlayerPrefs.SetInt("diffcult",diffcult);
		}
		DrawDiffcult();
	}

	public void Button_Super(){//select super mode
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		//difficult change
		if(super_lock){//if lock super mode
			return;
		}
		if(diffcult!=3){
	    	diffcult = 3;
		    PlayerPrefs.SetInt("diffcult",diffcult);
		}
		DrawDiffcult();
	}

	/// <summary>
	/// Fixes temp_lv for the chosen difficulty, hides the difficulty list, and recomputes every
	/// lock from the current progress fields.
	/// </summary>
	void DrawDiffcult(){//change mode image, also detect if any mode is lock
		if(diffcult==0){
			temp_lv = pass0_lv;
			instruction = Diffmain.GetComponent<Text>();
			instruction.text = "Easy";
		}else if(diffcult==2){
			temp_lv = pass2_lv;
			instruction = Diffmain.GetComponent<Text>();
			instruction.text = "Hard";
		}else if(diffcult==3){
			temp_lv = pass3_lv;
			instruction = Diffmain.GetComponent<Text>();
			instruction.text = "Super";
		}else{
			temp_lv = pass_lv;
			instruction = Diffmain.GetComponent<Text>();
			instruction.text = "Normal";
		}
	    // Every difficulty choice closes the list as well.
	    diffcult_show_flg = false;
	    EasyBut.SetActive(false);
	    NormalBut.SetActive(false);
	    HardBut.SetActive(false);
	    SuperBut.SetActive(false);
	    
	    //draw which eset lock img is active while pass some stage
	    if(pass_lv<=15 && pass0_lv<=15){
			Tie3Lockimg.SetActive(true);	
			tie3lock = true;			
		}else{
			Tie3Lockimg.SetActive(false);
			tie3lock = false;
		}
		if(pass_lv<=10 && pass0_lv<=10){
			Tie2Lockimg.SetActive(true);	
			tie2lock = true;			
		}else{
			Tie2Lockimg.SetActive(false);
			tie2lock = false;
		}
		if(pass_lv<=5 && pass0_lv<=5){
			Tie1Lockimg.SetActive(true);	
			tie1lock = true;			
		}else{
			Tie1Lockimg.SetActive(false);
			tie1lock = false;
		}
		if(destroy100wings>0){
			Tie4Lockimg.SetActive(true);	
			tie4lock = true;	
		}else{
			Tie4Lockimg.SetActive(false);	
			tie4lock = false;
		}
		// Tie 5 needs progress above 30 on Normal or Easy.
		if(pass_lv<=30 && pass0_lv<=30){
			Tie5Lockimg.SetActive(true);	
			tie5lock = true;
		}else{
			Tie5Lockimg.SetActive(false);	
			tie5lock = false;
		}
		
		// Hard unlocks once pass_lv reaches 29; progress on other difficulties does not count.
		if(pass_lv<29){
			hard_lock = true;
			HardLockImg.SetActive(true);
		}else{
			hard_lock = false;
			HardLockImg.SetActive(false);
		}
		if(pass2_lv<29){
			super_lock = true;
			SuperLockImg.SetActive(true);
		}else{
			super_lock = false;
			SuperLockImg.SetActive(false);
		}
		
		// Must come after temp_lv is set above, or the mission lock would use the previous
		// difficulty's progress.
		Draw_AttackLock();//check mission lock
	}
	/// <summary>
	/// Picks briefing text and image by game_lv. For values outside 1..37 the text becomes "Unknow"
	/// and the image keeps its previous sprite.
	/// </summary>
	public void SetMissionText(){//set mission textn in text box over mission select
	 minstruction = MissionText.GetComponent<Text>();
	 Image img = MissionImg.GetComponent<Image>();
		
		switch (game_lv){
			case 1:
			minstruction.text = "Rebels contacted\n Destroy A-Wing squadron";
			img.sprite = awingimg;
			break;
			
			case 2:
			minstruction.text = "Attack X-Wing fighters";
			img.sprite = xwingimg;
			break;
			
			case 3:
			minstruction.text = "Enemy attack!\n Protect our Deflector-Shield Generator";
			img.sprite = stard1;
			break;
			
			case 4:
			minstruction.text = "Show your dark force.\n Destory 7 Wings";
			img.sprite = xwingimg;
			break;
			
			case 5:
			minstruction.text = "Rescue!\n Tie Interceptor must survive";
			img.sprite = tie1img;
			break;
			
			case 6:
			minstruction.text = "Transport contacted\n Destroy rebel transport";
			img.sprite = transportimg;
			break;
			
			case 7:
			minstruction.text = "Traget: ion Cannon";
			img.sprite = cannon;
			break;
			
			case 8:
			minstruction.text = "Destroy Y-Wing squadron";
			img.sprite = ywingimg;
			break;
			
			case 9:
			minstruction.text = "Capture the Falcon";
			img.sprite = falconimg;
			break;
			
			case 10:
			minstruction.text = "Rescue!\n Tie Bomber must survive";
			img.sprite = tie2img;
			break;
			
			case 11:
			minstruction.text = "Corvette appear\n Target: two turbo lasers";
			img.sprite = corrvetteimg;
			break;
			
			case 12:
			minstruction.text = "Target: Destroy 9 B-Wings";
			img.sprite = bwingimg;
			break;
			
			case 13:
			minstruction.text = "Stop Rebel transport escape";
			img.sprite = transportimg;
			break;
			
			case 14:
			minstruction.text = "Shield damaged\n Protect our ship";
			img.sprite = stard2;
			break;
			
			case 15:
			minstruction.text = "Rescue!\n Tie advanced must survive";
			img.sprite = tie3img;
			break;
			
			case 16:
			minstruction.text = "Destroy three turbo lasers";
			img.sprite = frigate;
			break;
			
			case 17:
			minstruction.text = "Destroy three ion Cannons";
			img.sprite = cannon;
			break;
			
			case 18:
			minstruction.text = "Falcon escape!";
			img.sprite = falconimg;
			break;
			
			case 19:
			minstruction.text = "Destroy four turbo lasers";
			img.sprite = corrvetteimg;
			break;
			
			case 20:
			minstruction.text = "Destory 15 Wings";
			img.sprite = xwingimg;
			break;
			
			case 21:
			minstruction.text = "Force collision";
			img.sprite = xwingimg;
			break;
			
			case 22:
			minstruction.text = "Target: Destroy two laser towers";
			img.sprite = corrvetteimg;
			break;
			
			case 23:
			minstruction.text = "Target: Destroy 20 Wings";
			img.sprite = xwingimg;
			break;
			
			case 24:
			minstruction.text = "Stop the Falcon into Death Star";
			img.sprite = deathstarimg;
			break;
			
			case 25:
			minstruction.text = "Target: Frigate";
			img.sprite = frigate2;
			break;
			
			case 26:
			minstruction.text = "Attack Wings";
			img.sprite = xwingimg;
			break;
			
			case 27:
			minstruction.text = "Target: two Corvettes";
			img.sprite = corrvetteimg;
			break;
			
			case 28:
			minstruction.text = "Protect our laser tower";
			img.sprite = turbotowerimg;
			break;
			
			case 29:
			minstruction.text = "Target: two Frigates";
			img.sprite = frigate;
			break;
			
			case 30:
			minstruction.text = "Rescue!\n Slave I must survive";
			img.sprite = tie5img;
			break;
			
			case 31:
			minstruction.text = "Save our dock";
			img.sprite = tie4img;
			break;
			
			case 32:
			minstruction.text = "Double threat";
			img.sprite = falconimg;
			break;
			
			case 33:
			minstruction.text = "Destroy eight turbo lasers";
			img.sprite = corrvetteimg;
			break;
			
			case 34:
			minstruction.text = "Destroy X-Wing dock";
			img.sprite = xwingimg;
			break;
			
			case 35:
			minstruction.text = "Target: Proton Cannon";
			img.sprite = protoncannonimg;
			break;
			
			case 36:
			minstruction.text = "Protect our shuttles";
			img.sprite = shuttleimg;
			break;
			
			case 37:
			minstruction.text = "Destroy all Wings";
			img.sprite = xwingimg;
			break;
			
			default:
			minstruction.text = "Unknow";
			break;
		}
	}

	/// <summary>
	/// UpgradS and SettingS are not hidden here because But_SelectMissionS hid them before this
	/// panel opened.
	/// </summary>
	public void But_GoAttack(){//load level
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
	    mission.SetActive(false);
	    SelectTieALL.SetActive(false);
		DiffcultG.SetActive(false);
		SelectMisionG.SetActive(false);
		// Saved before loading so the chosen mission survives into the next launch's Start.
		PlayerPrefs.SetInt("game_lv",game_lv);
		
		// Looks up StartGame by name on this GameObject; the cast needs that component to be
		// present.
		StartGame st = (StartGame)GetComponent("StartGame");
		// isctype1 1 loads at once; any other value shows the calibration overlay and loads 1.5 s
		// later through Loading_Game.
		if(isctype1==1){//gyro
			st.LoadMission("Loading game","Loading....");
	        attack_start=true;
		}else{//tilt
			Show_Calibrate();
			Invoke("Loading_Game",1.5f);
		}
	}
	/// <summary>
	/// Same restore as But_CancelLockInfo, but it leaves TieLockInfo as it is.
	/// </summary>
	public void But_CancelAttack(){//cancel and back to mission select
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
	   mission.SetActive(false);
	   //restore main menu
	   UpgradS.SetActive(true);
		SettingS.SetActive(true);
		SelectTieALL.SetActive(true);
		DiffcultG.SetActive(true);
		SelectMisionG.SetActive(true);
	}

	/// <summary>
	/// For example, temp_lv 12 with game_lv 13 shows the lock, and game_lv 12 hides it.
	/// </summary>
	public void Draw_AttackLock(){//draw lock text and image while pass the mission
		if(temp_lv>=game_lv){
			AttackLock.SetActive(false);
		}else{
			AttackLock.SetActive(true);
		}
	}

	/// <summary>
	/// Wraps from 1 to maxlevel. Locked missions can still be browsed; only the overlay marks them.
	/// </summary>
	public void But_SelectMissionL(){//substruct mission
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		TieLockInfo.SetActive(false);
		Close_Ties_Select();
	    game_lv--;
	    if(game_lv<1){
	    	game_lv = maxlevel;
	    }
		instruction = AttackText.GetComponent<Text>();
			instruction.text = "Attack "+game_lv+"/"+maxlevel;	
		Draw_AttackLock();
	}
	/// <summary>
	/// Wraps from maxlevel back to 1.
	/// </summary>
	public void But_SelectMissionR(){//plus mission
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		TieLockInfo.SetActive(false);
		Close_Ties_Select();
	   game_lv++;
	   if(game_lv>maxlevel){
	   	game_lv = 1;
	   }
		instruction = AttackText.GetComponent<Text>();
			instruction.text = "Attack "+game_lv+"/"+maxlevel;
		Draw_AttackLock();
	}
	/// <summary>
	/// Opens the briefing only for unlocked missions; a locked one just plays the click.
	/// </summary>
	public void But_SelectMissionS(){//confirm selection
		TieLockInfo.SetActive(false);
		Close_Ties_Select();
		if(temp_lv>=game_lv){
			mission.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(sound_btn);
			UpgradS.SetActive(false);
			SettingS.SetActive(false);
			SelectTieALL.SetActive(false);
			DiffcultG.SetActive(false);
			SelectMisionG.SetActive(false);
			SetMissionText();
		}else{//lock
			GetComponent<AudioSource>().PlayOneShot(sound_btn);
		}
	}

	void Show_Calibrate(){//set in game, show calibrate
		CalibrateObj.SetActive(true);
	}

	/// <summary>
	/// Closes the tie list first, so the two lists are never open together.
	/// </summary>
	public void Diffcult_Press(){//diffcult show on off
		GetComponent<AudioSource>().PlayOneShot(sound_btn);
		TieLockInfo.SetActive(false);
		Close_Ties_Select();
		if(diffcult_show_flg){//already show
			diffcult_show_flg = false;
			EasyBut.SetActive(false);
			NormalBut.SetActive(false);
			HardBut.SetActive(false);
			SuperBut.SetActive(false);
		}else{//not show
			diffcult_show_flg = true;
			EasyBut.SetActive(true);
			NormalBut.SetActive(true);
			HardBut.SetActive(true);
			SuperBut.SetActive(true);
		}
		
		
	}

	/// <summary>
	/// Runs from the Invoke in But_GoAttack; it hides the overlay before loading and passes "Tilt
	/// Calibrate" as the second argument.
	/// </summary>
	void Loading_Game(){//after tilt annotation finish, start the game
	CalibrateObj.SetActive(false);
	StartGame st = (StartGame)GetComponent("StartGame");
	st.LoadMission("Loading game","Tilt Calibrate");

	    attack_start=true;
	}
}
