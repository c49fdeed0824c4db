/*
 * Drives the shared settings/upgrade screen from MenuStart's static state. Start chooses which UI
 * groups are visible by MenuStart.setting_mode, copies the saved toggles, sliders, upgrade levels
 * and fighter picture into the widgets, and places the two demo planes at their first positions.
 * In settings mode, Update then sweeps TieLeft along x and TieDown along y, with a one second
 * pause and reset at the end of each sweep. The toggle flags are read every frame, so flipping
 * them in TouchEvent changes the sweep direction. OnGUI keeps the gold label current in upgrade
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;		//slider클래스 쓰기위해

public class SetupStart : MonoBehaviour {
	
public GUISkin skin;
public AudioClip sound_btn;
public GameObject YReverse_But;
public GameObject XReverse_But;
public GameObject CType_But;
public GameObject Slider;
public GameObject vSlider;

public GameObject PLV;
public GameObject LLV;
public GameObject HLV;
public GameObject TileText;
public GameObject GoldenText;
public GameObject SettingG1;
public GameObject SettingG2;
public GameObject SettingG3;
public GameObject Goldimg;
public GameObject UpgradeG;
public GameObject PlaneImg;
public GameObject TieLeft;
public GameObject TieRight;
public GameObject TieDown;
public GameObject TieUp;

public Sprite ctype1;
public Sprite ctype2;
public Sprite YROn;
public Sprite YROf;
public Sprite tie0img;
public Sprite tie1img;
public Sprite tie2img;
public Sprite tie3img;
public Sprite tie4img;
public Sprite tie5img;

private Text instruction;
private Slider myslider;
private Slider vslider;

/// <summary>
/// Sweep speed in units per second, scaled by Time.deltaTime; at 60 fps it is about 1.17 units per
/// frame.
/// </summary>
private float M_speed = 70f;
/// <summary>
/// Set when a sweep passes its end bound and cleared by the Tie_To_* reset. While set, Update
/// neither moves the plane nor queues another Invoke, so only one reset is pending per sweep.
/// </summary>
private bool move_delayL = false;
private bool move_delayD = false;
/// <summary>
/// World positions captured in Start before any movement. They serve as both the sweep bounds and
/// the reset points. As Vector2 they keep only x and y, so assigning one back to transform.position
/// sets z to 0.
/// </summary>
private Vector2 tieLvctor;
private Vector2 tieRvctor;
private Vector2 tieUvctor;
private Vector2 tieDvctor;

// Use this for initialization
void Start () {
	// The settings groups and the upgrade group plus gold image are mutually exclusive. The title
	// text is chosen in the same branch.
	if(MenuStart.setting_mode == MenuStart.MODE_SETTINGS){		//셋업모드
		SettingG1.SetActive(true);
		SettingG2.SetActive(true);
		SettingG3.SetActive(true);
		UpgradeG.SetActive(false);
		Goldimg.SetActive(false);
		instruction = TileText.GetComponent<Text>();
		instruction.text = "Flight Controller";
	}else{								//업그레이드모드
		SettingG1.SetActive(false);
		SettingG2.SetActive(false);
		SettingG3.SetActive(false);
		UpgradeG.SetActive(true);
		Goldimg.SetActive(true);
		instruction = TileText.GetComponent<Text>();
		instruction.text = "Upgrade";		//업그레이드처리
		// Upgrade mode hides the demo planes. Update also returns early in this mode, so they
		// never move.
		TieLeft.SetActive(false);
		TieDown.SetActive(false);
	}

	// This must run before the Tie_To_* calls at the end of Start, since those overwrite TieLeft
	// and TieDown positions with these captured values.
	tieLvctor = TieLeft.transform.position;		//좌표받아놓기
	tieRvctor = TieRight.transform.position;
	tieUvctor = TieUp.transform.position;
	tieDvctor = TieDown.transform.position;

	// Any value other than 1 shows the ctype2 sprite. GetComponentsInChildren also includes an
	// Image on CType_But itself.
	if(MenuStart.isctype1 == 1){		//이미지교체
		Image[] getimgs = CType_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = ctype1;
		}
	}else{
		Image[] getimgs = CType_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = ctype2;
		}
	}

	if(MenuStart.isXReverse == 1){		//이미지교체
		Image[] getimgs = XReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROn;
		}
	}else{
		Image[] getimgs = XReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROf;
		}
	}
	
	if(MenuStart.isYReverse == 1){		//이미지교체
		Image[] getimgs = YReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROn;
		}
	}else{
		Image[] getimgs = YReverse_But.GetComponentsInChildren<Image>();
		foreach (Image img in getimgs){
			img.sprite = YROf;
		}
	}
	
	// Fighter types 1 to 5 read their own level fields, and any other type falls back to the
	// unnumbered fields. A level at or above the cap shows "LV MAX"; for example, plane3_lv 7
	// shows " Lv 7/20". The same format is produced again by TouchEvent after a purchase.
	instruction = PLV.GetComponent<Text>();		//레벨표시
	if(MenuStart.fighter_type == 1){
		if(MenuStart.plane1_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.plane1_lv+"/20";
		}
	}else if(MenuStart.fighter_type ==2){
		if(MenuStart.plane2_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.plane2_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 3){
		if(MenuStart.plane3_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.plane3_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 4){
		if(MenuStart.plane4_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.plane4_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 5){
		if(MenuStart.plane5_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.plane5_lv+"/20";
		}
	}else{
		if(MenuStart.plane_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.plane_lv+"/20";
		}
	}
	instruction = LLV.GetComponent<Text>();		//레벨표시
	if(MenuStart.fighter_type == 1){
		if(MenuStart.laser1_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.laser1_lv+"/20";
		}
	}else if(MenuStart.fighter_type ==2){
		if(MenuStart.laser2_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.laser2_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 3){
		if(MenuStart.laser3_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.laser3_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 4){
		if(MenuStart.laser4_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.laser4_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 5){
		// Fighter type 5 caps laser and light at 30 instead of 20. This matches the caps in
		// TouchEvent's upgrade handlers.
		if(MenuStart.laser5_lv >= 30){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.laser5_lv+"/30";
		}
	}else{
		if(MenuStart.laser_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.laser_lv+"/20";
		}
	}
	instruction = HLV.GetComponent<Text>();		//레벨표시
	if(MenuStart.fighter_type == 1){
		if(MenuStart.light1_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.light1_lv+"/20";
		}
	}else if(MenuStart.fighter_type ==2){
		if(MenuStart.light2_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.light2_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 3){
		if(MenuStart.light3_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.light3_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 4){
		if(MenuStart.light4_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.light4_lv+"/20";
		}
	}else if(MenuStart.fighter_type == 5){
		if(MenuStart.light5_lv >= 30){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.light5_lv+"/30";
		}
	}else{
		if(MenuStart.light_lv >= 20){
			instruction.text = "LV MAX";
		}else{
			instruction.text = " Lv "+MenuStart.light_lv+"/20";
		}
	}
	
	// The sprite is chosen with the same fighter_type mapping used for the level labels, with
	// tie0img as the fallback.
	if(MenuStart.fighter_type == 1){
		Image img = PlaneImg.GetComponent<Image>();
		img.sprite = tie1img;
	}else if(MenuStart.fighter_type ==2){
		Image img = PlaneImg.GetComponent<Image>();
		img.sprite = tie2img;
	}else if(MenuStart.fighter_type == 3){
		Image img = PlaneImg.GetComponent<Image>();
		img.sprite = tie3img;
	}else if(MenuStart.fighter_type == 4){
		Image img = PlaneImg.GetComponent<Image>();
		img.sprite = tie4img;
	}else if(MenuStart.fighter_type == 5){
		Image img = PlaneImg.GetComponent<Image>();
		img.sprite = tie5img;
	}else{
		Image img = PlaneImg.GetComponent<Image>();
		img.sprite = tie0img;
	}
	// The sliders are filled from the saved values as soon as the scene opens. TouchEvent reads
	// them back when leaving.
	myslider = Slider.GetComponent<Slider>();	//게임시작하자마자 표시부터하기
	myslider.value = MenuStart.control_sen;
	
	vslider = vSlider.GetComponent<Slider>();
	vslider.value = MenuStart.Effect_Volume;
	
	
	//애니메이션 조정
	if(TieLeft != null){
		// With X reversed, the plane starts at the right bound and sweeps left; otherwise it
		// starts at the left bound and sweeps right. Update relies on this start point.
		if(MenuStart.isXReverse == 1){		//우측
			Tie_To_Right();
		}else{								//좌측
			Tie_To_Left();
		}
	}
	if(TieDown != null){
		if(MenuStart.isYReverse == 1){
			Tie_To_Up();
		}else{
			Tie_To_Dn();
		}
	}
}
//---------------------------------------------------------------함수
void Tie_To_Right(){
	// Invoked one second after a sweep ends. It clears the pause flag and jumps back to the start
	// bound, so the next sweep begins.
	move_delayL = false;
	TieLeft.transform.position = tieRvctor;
}
void Tie_To_Left(){
	move_delayL = false;
	TieLeft.transform.position = tieLvctor;
}
void Tie_To_Up(){
	move_delayD = false;
	TieDown.transform.position = tieUvctor;
}
void Tie_To_Dn(){
	move_delayD = false;
	TieDown.transform.position = tieDvctor;
}
// Update is called once per frame
void Update () {
	// Upgrade mode has no demo animation, and its planes were deactivated in Start.
	if(MenuStart.setting_mode == MenuStart.MODE_UPGRADE) return;		//업그레이드모드면 아래루틴 리턴
	if(TieLeft != null){
		if(MenuStart.isXReverse == 1){		//우측
			if(!move_delayL){
				// Translate moves along the object's local axes by default, while the end test
				// reads world x. The two agree only while the plane is unrotated.
				TieLeft.transform.Translate(M_speed * Time.deltaTime * -1,0f,0f);
				// The test is strict: the sweep ends on the first frame past the left bound. The
				// pause flag then stops further movement until the reset.
				if(TieLeft.transform.position.x < tieLvctor.x){
					move_delayL = true;
					// The string must match the method name exactly for Invoke to find it.
					Invoke("Tie_To_Right",1.0f);
				}
			}
		}else{								//좌측
			if(!move_delayL){
				TieLeft.transform.Translate(M_speed * Time.deltaTime,0f,0f);
				if(TieLeft.transform.position.x > tieRvctor.x){
					move_delayL = true;
					Invoke("Tie_To_Left",1.0f);
				}
			}
		}
	}		
	if(TieDown != null){
		if(MenuStart.isYReverse == 1){
			if(!move_delayD){
				// The vertical plane follows the same pattern as the horizontal one. With Y
				// reversed it starts at the top bound and moves down past tieDvctor.y; otherwise
				// it moves up past tieUvctor.y.
				TieDown.transform.Translate(0f,M_speed * Time.deltaTime * -1,0f);
				if(TieDown.transform.position.y < tieDvctor.y){
					move_delayD = true;
					Invoke("Tie_To_Up",1.0f);
				}
			}
		}else{
			if(!move_delayD){
				TieDown.transform.Translate(0f,M_speed * Time.deltaTime,0f);
				if(TieDown.transform.position.y > tieUvctor.y){
					move_delayD = true;
					Invoke("Tie_To_Dn",1.0f);
				}
			}
		}
	}
}
//-------------------------------------------

void OnGUI () {
	// OnGUI can run several times per frame. This rewrite lets gold spent in TouchEvent's upgrade
	// handlers appear without any direct call between the two components.
	if(MenuStart.setting_mode == MenuStart.MODE_UPGRADE){		//업그레이드면
		instruction = GoldenText.GetComponent<Text>();	//골든표시
		instruction.text = ""+MenuStart.game_score;
	}
	
	}
}
