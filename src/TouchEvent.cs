/*
 * Holds the button and slider handlers for the menu, settings and upgrade screens, all reading and
 * writing the static fields of MenuStart. The navigation handlers set MenuStart.setting_mode and
 * load the "setup" scene, where SetupStart reads that mode. The toggle handlers flip a flag and
 * swap button sprites. But_GoMenu_P writes the toggles and slider values to PlayerPrefs and hands
 * off to StartGame. The upgrade handlers spend game_score on one level of the current fighter and
 * save both values immediately. Every handler plays the click through an AudioSource on the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;		//UI.Slider클래스 쓰기위해
using UnityEngine.SceneManagement;


public class TouchEvent : MonoBehaviour {

public GameObject YReverse_But;
public GameObject XReverse_But;
public GameObject CType_But;
public GameObject Slider;
public GameObject vSlider;

public GameObject PLV;
public GameObject MLV;
public GameObject LLV;
public GameObject HLV;

public GameObject AllUI;
public GameObject TieLeft;
public GameObject TieDown;

public Sprite YROn;
public Sprite YROf;
public Sprite ctype1;
public Sprite ctype2;
public AudioClip sound_btn;

/// <summary>
/// This is a scratch reference, reassigned to whichever label a handler updates.
/// </summary>
private Text instruction;


public void Update(){

}

/// <summary>
/// Opens the setup scene in settings mode. The current game_lv is saved first.
/// </summary>
public void But_GoSetup_P () {
	GetComponent<AudioSource>().PlayOneShot(sound_btn);		//사운드
	PlayerPrefs.SetInt("game_lv",MenuStart.game_lv);		//SAVE GAME SETTING
	// The mode must be set before LoadScene, because SetupStart.Start in the new scene reads it to
	// choose the visible groups.
	MenuStart.setting_mode = MenuStart.MODE_SETTINGS;
	SceneManager.LoadScene ("setup");
}

public void But_GoUpgrade_P () {
	GetComponent<AudioSource>().PlayOneShot(sound_btn);
	PlayerPrefs.SetInt("game_lv",MenuStart.game_lv);		//SAVE GAME SETTING
	MenuStart.setting_mode = MenuStart.MODE_UPGRADE;
	SceneManager.LoadScene ("setup");
}

//---------------------------------------
public void But_GoMenu_P (){
	
	GetComponent<AudioSource>().PlayOneShot(sound_btn);		//사운드
	// The toggle handlers below change only MenuStart. This is where the shown code writes those
	// flags to PlayerPrefs.
	PlayerPrefs.SetInt("isXReverse",MenuStart.isXReverse);	//SAVE GAME SETTING
	PlayerPrefs.SetInt("isYReverse",MenuStart.isYReverse);
	PlayerPrefs.SetInt("isctype1",MenuStart.isctype1);
	//slider 슬라이드값 저장시에 항상 정해주기
	if(Slider){
		float setsliderval = Slider.GetComponent<Slider>().value;
		// Values outside 0 to 10 fall back to defaults: 5 for sensitivity and 8 for volume.
		if(setsliderval < 0 || setsliderval > 10){		//5.0 기본값으로 설정
			setsliderval = 5f;
		}
		// The cast truncates, so a slider at 7.9 saves 7.
		MenuStart.control_sen = (int)setsliderval;
		PlayerPrefs.SetInt("control_sen",MenuStart.control_sen);
	}
	if(vSlider){
		float setsliderval = vSlider.GetComponent<Slider>().value;
		if(setsliderval < 0 || setsliderval > 10){
			setsliderval = 8f;
		}
		MenuStart.Effect_Volume = (int)setsliderval;
		PlayerPrefs.SetInt("Effect_Volume",MenuStart.Effect_Volume);
	}
	
	// Each object is optional. The null checks let this handler serve scenes that lack some of
	// them.
	if(AllUI){
		AllUI.SetActive(false);
	}
	if(TieDown){
		TieDown.SetActive(false);
	}
	if(TieLeft){
		TieLeft.SetActive(false);
	}
	// With no arguments, CancelInvoke stops only the pending Invoke calls of this component, not
	// those queued by other components.
	CancelInvoke();
	// The lookup by type name needs a StartGame component on the same GameObject. The call passes
	// the target scene name and a loading label.
	StartGame obj = (StartGame)GetComponent("StartGame");		//다른클래스 함수호출		
	obj.callmenu("mymenu","Loading....");			//load_scene
}

public void But_CtypeToggle_P () {
	GetComponent<AudioSource>().PlayOneShot(sound_btn);
	// The flag alternates between 1 and 2, and any value other than 1 becomes 1. The button sprite
	// is set to match, the same way SetupStart.Start does.
	if(MenuStart.isctype1 == 1){
		MenuStart.isctype1 = 2;
		Image[] getimgs = CType_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = ctype2;
		}
	}else{
		MenuStart.isctype1 = 1;
		Image[] getimgs = CType_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = ctype1;
		}
	}
}

public void But_XRToggle_P () {	
	GetComponent<AudioSource>().PlayOneShot(sound_btn);
	// The flag alternates between 1 and 0, and any value other than 1 becomes 1. SetupStart.Update
	// reads it every frame, so the demo plane reverses without a scene reload.
	if(MenuStart.isXReverse == 1){
		MenuStart.isXReverse = 0;
		Image[] getimgs = XReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROf;
		}
	}else{
		MenuStart.isXReverse = 1;
		Image[] getimgs = XReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROn;
		}
	}
}

 public void But_YRToggle_P () {	
	GetComponent<AudioSource>().PlayOneShot(sound_btn);
	// This is the same toggle as X, for the vertical flag that drives TieDown's demo sweep.
	if(MenuStart.isYReverse == 1){
		MenuStart.isYReverse = 0;
		Image[] getimgs = YReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROf;
		}
	}else{
		MenuStart.isYReverse = 1;
		Image[] getimgs = YReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROn;
		}
	}
}

//--------------------업그레이드---------------
public void But_Upgrade_P(){
	GetComponent<AudioSource>().PlayOneShot(sound_btn);
	// Plane upgrades cost 2000 gold, and each fighter type has its own level field and PlayerPrefs
	// key. Types outside 1 to 5 use plane_lv.
	if(MenuStart.fighter_type == 1){
		// Both the cost and the cap must pass, or nothing changes except the click sound. Example:
		// score 4500 with plane1_lv 19 leaves 2500 and level 20. A second press fails the cap, and
		// the score stays 2500.
		if(MenuStart.game_score >= 2000 && MenuStart.plane1_lv < 20){
			MenuStart.game_score -= 2000;
			MenuStart.plane1_lv ++;
			PlayerPrefs.SetInt("plane1_lv",MenuStart.plane1_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = PLV.GetComponent<Text>();
			// The label text must stay in step with SetupStart.Start's format. The gold label is
			// refreshed by SetupStart.OnGUI, not here.
			if(MenuStart.plane1_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.plane1_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 2){
		if(MenuStart.game_score >= 2000 && MenuStart.plane2_lv < 20){
			MenuStart.game_score -= 2000;
			MenuStart.plane2_lv ++;
			PlayerPrefs.SetInt("plane2_lv",MenuStart.plane2_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = PLV.GetComponent<Text>();
			if(MenuStart.plane2_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.plane2_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 3){
		if(MenuStart.game_score >= 2000 && MenuStart.plane3_lv < 20){
			MenuStart.game_score -= 2000;
			MenuStart.plane3_lv ++;
			PlayerPrefs.SetInt("plane3_lv",MenuStart.plane3_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = PLV.GetComponent<Text>();
			if(MenuStart.plane3_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.plane3_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 4){
		if(MenuStart.game_score >= 2000 && MenuStart.plane4_lv < 20){
			MenuStart.game_score -= 2000;
			MenuStart.plane4_lv ++;
			PlayerPrefs.SetInt("plane4_lv",MenuStart.plane4_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = PLV.GetComponent<Text>();
			if(MenuStart.plane4_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.plane4_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 5){
		if(MenuStart.game_score >= 2000 && MenuStart.plane5_lv < 20){
			MenuStart.game_score -= 2000;
			MenuStart.plane5_lv ++;
			PlayerPrefs.SetInt("plane5_lv",MenuStart.plane5_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = PLV.GetComponent<Text>();
			if(MenuStart.plane5_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.plane5_lv+"/20";
			}
		}
	}else{
		if(MenuStart.game_score >= 2000 && MenuStart.plane_lv < 20){
			MenuStart.game_score -= 2000;
			MenuStart.plane_lv ++;
			PlayerPrefs.SetInt("plane_lv",MenuStart.plane_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = PLV.GetComponent<Text>();
			if(MenuStart.plane_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.plane_lv+"/20";
			}
		}
	}
}
public void But_Upgrade_L(){
	GetComponent<AudioSource>().PlayOneShot(sound_btn);
	// Laser upgrades cost 3000. Type 1 is tested after type 5 here, but each type still reaches
	// exactly one branch.
	if(MenuStart.fighter_type == 2){
		if(MenuStart.game_score >= 3000 && MenuStart.laser2_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.laser2_lv ++;
			PlayerPrefs.SetInt("laser2_lv",MenuStart.laser2_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = LLV.GetComponent<Text>();
			if(MenuStart.laser2_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.laser2_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 3){
		if(MenuStart.game_score >= 3000 && MenuStart.laser3_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.laser3_lv ++;
			PlayerPrefs.SetInt("laser3_lv",MenuStart.laser3_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = LLV.GetComponent<Text>();
			if(MenuStart.laser3_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.laser3_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 4){
		if(MenuStart.game_score >= 3000 && MenuStart.laser4_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.laser4_lv ++;
			PlayerPrefs.SetInt("laser4_lv",MenuStart.laser4_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = LLV.GetComponent<Text>();
			if(MenuStart.laser4_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.laser4_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 5){
		// Fighter type 5 lets the laser reach level 30. The label cap of 30 must match this test.
		if(MenuStart.game_score >= 3000 && MenuStart.laser5_lv < 30){
			MenuStart.game_score -= 3000;
			MenuStart.laser5_lv ++;
			PlayerPrefs.SetInt("laser5_lv",MenuStart.laser5_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = LLV.GetComponent<Text>();
			if(MenuStart.laser5_lv >= 30){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.laser5_lv+"/30";
			}
		}
	}else if(MenuStart.fighter_type == 1){
		if(MenuStart.game_score >= 3000 && MenuStart.laser1_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.laser1_lv ++;
			PlayerPrefs.SetInt("laser1_lv",MenuStart.laser1_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = LLV.GetComponent<Text>();
			if(MenuStart.laser1_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.laser1_lv+"/20";
			}
		}
	}else{
		if(MenuStart.game_score >= 3000 && MenuStart.laser_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.laser_lv ++;
			PlayerPrefs.SetInt("laser_lv",MenuStart.laser_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = LLV.GetComponent<Text>();
			if(MenuStart.laser_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.laser_lv+"/20";
			}
		}
	}	
}
public void But_Upgrade_H(){
	GetComponent<AudioSource>().PlayOneShot(sound_btn);	
		if(MenuStart.fighter_type == 1){
		// Light upgrades cost 3000 and follow the same check, deduct and save steps as the plane
		// upgrades.
		if(MenuStart.game_score >= 3000 && MenuStart.light1_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.light1_lv ++;
			PlayerPrefs.SetInt("light1_lv",MenuStart.light1_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = HLV.GetComponent<Text>();
			if(MenuStart.light1_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.light1_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 2){
		if(MenuStart.game_score >= 3000 && MenuStart.light2_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.light2_lv ++;
			PlayerPrefs.SetInt("light2_lv",MenuStart.light2_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = HLV.GetComponent<Text>();
			if(MenuStart.light2_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.light2_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 3){
		if(MenuStart.game_score >= 3000 && MenuStart.light3_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.light3_lv ++;
			PlayerPrefs.SetInt("light3_lv",MenuStart.light3_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = HLV.GetComponent<Text>();
			if(MenuStart.light3_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.light3_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 4){
		if(MenuStart.game_score >= 3000 && MenuStart.light4_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.light4_lv ++;
			PlayerPrefs.SetInt("light4_lv",MenuStart.light4_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = HLV.GetComponent<Text>();
			if(MenuStart.light4_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.light4_lv+"/20";
			}
		}
	}else if(MenuStart.fighter_type == 5){
		// As with the laser, type 5 caps the light at 30.
		if(MenuStart.game_score >= 3000 && MenuStart.light5_lv < 30){
			MenuStart.game_score -= 3000;
			MenuStart.light5_lv ++;
			PlayerPrefs.SetInt("light5_lv",MenuStart.light5_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = HLV.GetComponent<Text>();
			if(MenuStart.light5_lv >= 30){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.light5_lv+"/30";
			}
		}
	}else{
		if(MenuStart.game_score >= 3000 && MenuStart.light_lv < 20){
			MenuStart.game_score -= 3000;
			MenuStart.light_lv ++;
			PlayerPrefs.SetInt("light_lv",MenuStart.light_lv);
			PlayerPrefs.SetInt("game_score",MenuStart.game_score);
			
			//업그레이드값 보여주기
			instruction = HLV.GetComponent<Text>();
			if(MenuStart.light_lv >= 20){
				instruction.text = "LV MAX";
			}else{
				instruction.text = " Lv "+MenuStart.light_lv+"/20";
			}
		}
	}
			
}
public void vSlider_Change (){
	// Unlike But_GoMenu_P, this applies no range check and saves nothing. The truncated value
	// lives only in MenuStart until But_GoMenu_P writes it.
	MenuStart.Effect_Volume = (int)vSlider.GetComponent<Slider>().value;
	// The click plays only after Setup_Effect_Vol has run with the new value.
	MenuStart.Setup_Effect_Vol();
	GetComponent<AudioSource>().PlayOneShot(sound_btn);
}

}
