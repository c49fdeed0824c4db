/*
 * Sets up one mission stage when the game scene loads and tracks progress toward that stage's
 * goal. Awake reads the fighter and stage choices from MenuStart, activates the matching player
 * craft, fills the static mission fields and spawns that stage's map objects. Other scripts then
 * report each kill through AddScore, which lowers game_pass_cnt only when the destroyed object's
 * name fits the stage's target_type. Into_DeathStar and Out_DeathStar swap between the Death Star
 * clone and its surface clone, and GameOver hands the failure state to GameUI.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	// 라운드 상황 (class data)	
	public static int game_pass_cnt = 5;	// 성공 조건	(Reset value)
	/// <summary>
	/// The initializer only holds until Awake runs, because Awake sets 8 before the stage switch;
	/// only stages 31 and 36 lower it again.
	/// </summary>
	public static int game_fail_cnt = 6;	// 실패 조건 (후진시 위치벗어나므로 6초이상이면 실패 인정)( 단, Reset value)
	
	// 라운드 목표물 (타겟)
	public static int TARGET_WING = 1;
	public static int TARGET_FRIGATE = 2;
	public static int TARGET_TRANSPORT =  3;
	public static int TARGET_CANON = 4;
	public static int TARGET_FALCON = 5;
	public static int TARGET_TURBOL = 6; 
	public static int TARGET_TOWER = 7; 
	public static int TARGET_SKYWALKER = 8;
	public static int TARGET_CORVETTE = 9;
	public static int TARGET_DOUBLE = 10;
	
	// 실패 조건 type
	public static int FAIL_NULL = 0;
	public static int FAIL_SHIELD = 1;
	public static int FAIL_TIE = 2;
	public static int FAIL_SD = 3;
	public static int FAIL_TOWER = 4;	// tower killed 조건. 데스스타 진입조건.

	//목표물 or 몬스터 장착 weapon lock 유무. true:weapon_lock
	public static bool weapon_lock = false;

	// 기타 게임 방식
	public static int target_type = TARGET_WING;
	public static int enemy_type  = 0;
	public static int fail_type   = FAIL_NULL;			// 1이면 실드가 부셔지면 fail. 2. tie chasing 구출, 3. startDestroyer killed
	/// <summary>
	/// Awake gives it values from 0 to 8 depending on the stage.
	/// </summary>
	public static int star_attack_delay = 0;			// 일정 초후 starDestryer 공격

	// 아군 보호임무임(실패하면 무조건 미션실패됨.)
	public static bool is_friend_g = true;

	//데스스타 내부로 진입되었는지 구별 체크.
	public static bool inTheDeathStar = false;

	/// <summary>
	/// Score and Killed are zeroed in Start and raised only by AddScore.
	/// </summary>
	public int Score = 0;
	public int Killed = 0;

	/// <summary>
	/// Moved along z in stage 24 so the player starts next to the FalconInto spawn.
	/// </summary>
	public GameObject UserObj; // 자기자신
	
	/// <summary>
	/// Player craft choices; after Awake exactly one of these six is active, picked by
	/// MenuStart.fighter_type.
	/// </summary>
	public GameObject XWingObj;
	public GameObject YWingObj;
	public GameObject AWingObj;
	public GameObject BWingObj;
	public GameObject Tie4Obj;
	public GameObject Tie5Obj;
	
	// 맵 구현 용
	public GameObject sun;			// 스크립트 불필요(배경)
	public GameObject planet3;		// 스크립트 불필요(배경)
	public GameObject planet4;		// 스크립트 불필요(배경)
	public GameObject planet5;		// 스크립트 불필요(배경)
	public GameObject asteroid;		// 스크립트 불필요(간섭)

	// 맵에 배치되는 대형 목표물
	public GameObject starDestroyer1;
	public GameObject Transport;
	public GameObject Tie1_Rescue;
	public GameObject Tie2_Rescue;
	public GameObject Tie3_Rescue;
	public GameObject Tie5_Rescue;

	public GameObject Ion_Cannon;	// 이온캐넌.
	
	public GameObject Falcon;
	public GameObject FalconEscape;		// 강제빠져나가기용.
	public GameObject FalconInto;		// 데스봉으로 진입.
	public GameObject Corvette;
	public GameObject Skywaler;
	public GameObject TieDock;			// 사이킹용 TIE Torpedo 독.
	public GameObject WingDock;			// 이온 토페도용 Wing 독
	public GameObject ProtonObj;
	public GameObject ShuttleObj;
	// DeathStar
	public GameObject DeathStar;
	public GameObject DeathStarSurface;
	public GameObject DeathPlane;
	/// <summary>
	/// Clones kept so Into_DeathStar and Out_DeathStar can toggle them; they are assigned only in
	/// stages 8, 20, 24 and 28 and stay null in all others.
	/// </summary>
	private GameObject SurfaceClone;
	private GameObject DeathSClone;

	// show tie tie_torpedo
	public GameObject PreTie1;	// 미리 설치
	public GameObject PreTie2;	// 미리 설치

	public GameObject Frigate;

	/// <summary>
	/// Runs before Start, so the static mission fields are set before Start zeroes the per-instance
	/// counters. It does three things in order: pick the fighter, configure the stage, then drop
	/// the pre-placed TIEs if the stage is not a friendly-protection one.
	/// </summary>
	void Awake(){
		// 파이터 타입 설정 (자기 자신만 setActive true )
		if( MenuStart.fighter_type == 1 ){
			XWingObj.SetActive( false );
			YWingObj.SetActive( true );
			AWingObj.SetActive( false );
			BWingObj.SetActive( false );
			Tie4Obj.SetActive( false );
			Tie5Obj.SetActive( false );
		}else if( MenuStart.fighter_type == 2 ){
			XWingObj.SetActive( false );
			YWingObj.SetActive( false );
			AWingObj.SetActive( true );
			BWingObj.SetActive( false );
			Tie4Obj.SetActive( false );
			Tie5Obj.SetActive( false );
		}else if( MenuStart.fighter_type == 3 ){
			XWingObj.SetActive( false );
			YWingObj.SetActive( false );
			AWingObj.SetActive( false );
			BWingObj.SetActive( true );
			Tie4Obj.SetActive( false );
			Tie5Obj.SetActive( false );
		}else if( MenuStart.fighter_type == 4 ){
			XWingObj.SetActive( false );
			YWingObj.SetActive( false );
			AWingObj.SetActive( false );
			BWingObj.SetActive( false );
			Tie4Obj.SetActive( true );
			Tie5Obj.SetActive( false );
		}else if( MenuStart.fighter_type == 5 ){
			XWingObj.SetActive( false );
			YWingObj.SetActive( false );
			AWingObj.SetActive( false );
			BWingObj.SetActive( false );
			Tie4Obj.SetActive( false );
			Tie5Obj.SetActive( true );
		}else{
			XWingObj.SetActive( true );
			YWingObj.SetActive( false );
			AWingObj.SetActive( false );
			BWingObj.SetActive( false );
			Tie4Obj.SetActive( false );
			Tie5Obj.SetActive( false );
		}

		// Reset here because the static value survives from a previous stage; stages 8, 20, 24 and
		// 28 set it again below.
		inTheDeathStar = false;

		Debug.Log( "game_lv="+MenuStart.game_lv ) ;
		// Baseline for every stage; only cases 31 and 36 override it afterwards.
		game_fail_cnt = 8;

		// Stages 1 to 37 each set the mission fields and instantiate their map objects; any other
		// game_lv reaches default.
		switch( MenuStart.game_lv ){
		// stage-1
		case 1:
			game_pass_cnt = 5;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			// Every case sets the same seven mission fields (game_pass_cnt, weapon_lock,
			// target_type, enemy_type, fail_type, star_attack_delay, is_friend_g). A new stage
			// that leaves one out inherits the previous stage's static value.
			star_attack_delay = 1;
			is_friend_g = true;
			// map setting
			Instantiate( asteroid,  new Vector3( 876f, 43f, -4541f), Quaternion.identity);
			Instantiate( asteroid, new Vector3( 176f, 23f, -5541f), Quaternion.identity);
			break;

		// stage-2
		case 2:
			// With the WING target every AddScore call counts, so stage 2 needs 3 kills of any
			// kind.
			game_pass_cnt = 3;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 2;
			fail_type = FAIL_NULL;
			star_attack_delay = 3;
			is_friend_g = true;
			// map setting
			Instantiate( sun,  new Vector3(-764f, 663f, -2217f), Quaternion.identity);
			break;

		// stage-3
		case 3:
			game_pass_cnt = 6;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			// The only stage that uses FAIL_SHIELD.
			fail_type = FAIL_SHIELD;
			star_attack_delay = 3;
			is_friend_g = false;
			// map setting
			Instantiate(  starDestroyer1, new Vector3(-1314, -730, -4850), Quaternion.identity);
			Instantiate( sun,  new Vector3(-6444, 663, -1747), Quaternion.identity);
			break;
		// stage-4
		case 4:
			game_pass_cnt = 7;
			weapon_lock = true;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 2;
			is_friend_g = true;
			// map setting
			Instantiate( planet4,  new Vector3(222, -1130, 1763), Quaternion.identity);
			break;
		// stage-5
		case 5:
			game_pass_cnt = 4;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_TIE;
			star_attack_delay = 0;
			is_friend_g = false;
			// map setting
			Instantiate( Tie1_Rescue,  new Vector3(11f, -50f, -6250f), Quaternion.Euler(-90,90,0));
			Instantiate( asteroid,  new Vector3( 876f , 43f, -4541f ), Quaternion.identity);
			Instantiate( asteroid,  new Vector3( 176f, 23f, -5541f ), Quaternion.identity);
			break;
		// stage-6
		case 6:
			game_pass_cnt = 1;
			weapon_lock = false;
			// Target count 1 means one "Bridge(Clone)" report in AddScore finishes the goal.
			target_type = TARGET_TRANSPORT;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 5;
			is_friend_g = false;
			// map setting
			Instantiate( Transport,  new Vector3(-900, 203, -5658), Quaternion.Euler(-90,90,0) );
			Instantiate( planet3,  new Vector3(-3103, -785, 2955), Quaternion.identity);
			break;
		// stage-7
		case 7:
			game_pass_cnt = 1;
			weapon_lock = false;
			// Only "Ion Cannon(Clone)" counts, so the star destroyer spawned next does not lower
			// the count.
			target_type = TARGET_CANON;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 3;
			is_friend_g = true;
			// map setting
			Instantiate( Ion_Cannon,  new Vector3(300f, -390f, -6544f), Quaternion.identity );
			Instantiate( starDestroyer1, new Vector3(-647f, 1223f, -3600f), Quaternion.identity );
			break;
		// stage-8
		case 8: 
			game_pass_cnt = 8;

			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 3;
			fail_type = FAIL_NULL;
			star_attack_delay = 3;
			is_friend_g = true;
			// map setting
			Instantiate( DeathPlane,  new Vector3( -4126f, 8f, 9000f), Quaternion.identity);
			inTheDeathStar = false;
			// Outside start: the sphere clone stays active and the surface clone is hidden until
			// Into_DeathStar swaps them.
			DeathSClone = Instantiate( DeathStar,  new Vector3( 0f, -800, -4000 ), Quaternion.Euler(0f, 190f, 0f ) );
			SurfaceClone = Instantiate( DeathStarSurface,  new Vector3( -2930f, 8f, -6500 ), Quaternion.identity );
			SurfaceClone.SetActive(false);
			break;
		// stage-9
		case 9:
			game_pass_cnt = 1;
			weapon_lock = false;
			target_type = TARGET_FALCON;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 1;
			is_friend_g = true;
			// map setting
			Instantiate( Falcon,  new Vector3( -100, 45, -6400 ), Quaternion.identity);
			Instantiate( planet3,  new Vector3( 1103, -785, -2955 ), Quaternion.identity);
			break;
		// stage-10
		case 10:
			game_pass_cnt = 5;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_TIE;
			star_attack_delay = 0;
			is_friend_g = false;
			// map setting
			Instantiate( Tie2_Rescue,  new Vector3(11f, -50f, -6250f), Quaternion.Euler(-90,90,0));
			Instantiate( asteroid,  new Vector3( 876f, 43f, -4541f ), Quaternion.identity);
			Instantiate( asteroid,  new Vector3( 176f, 23f, -5541f ), Quaternion.identity);
			break;
		// stage-11
		case 11:
			game_pass_cnt = 2;
			weapon_lock = false;
			// TURBOL target: each "Turbolaser(Clone)" kill takes 1 off, so 2 such kills bring this
			// stage from 2 to 0; AddScore can also zero it through Check_StarDestroy.
			target_type = TARGET_TURBOL;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 8;
			is_friend_g = true;
			// map setting
			Instantiate( planet5,  new Vector3( 4354, 2, 566 ), Quaternion.identity);
			// This Corvette is placed with a 222 degree yaw.
			Instantiate( Corvette, new Vector3(69f, -222f, -4647f), Quaternion.Euler(0f, 222f, 0f));
			break;
				
			// stage-12
		case 12:
			game_pass_cnt = 9;
			weapon_lock = true;
			target_type = TARGET_WING;
			enemy_type = 1;
			fail_type = FAIL_NULL;
			star_attack_delay = 1;
			is_friend_g = true;
			// map setting
			Instantiate( planet4,  new Vector3( 222, 2130, 1763 ), Quaternion.identity);
			break;
			
			// stage-13
		case 13:
			game_pass_cnt = 2;
			weapon_lock = false;
			target_type = TARGET_TRANSPORT;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 5;
			is_friend_g = true;
			// map setting
			Instantiate( Transport,  new Vector3(-900, 200, -5658), Quaternion.Euler(-90,50,0) );
			Instantiate( Transport,  new Vector3(900, -1200, -4000), Quaternion.Euler(-90,-12,0) );
			Instantiate( planet3,  new Vector3(-3103, -785, -955 ), Quaternion.identity);
			break;
			
			// stage-14
		case 14:
			game_pass_cnt = 6;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			// The only stage that uses FAIL_SD.
			fail_type = FAIL_SD;
			star_attack_delay = 3;
			is_friend_g = false;
			// map setting
			Instantiate( starDestroyer1, new Vector3(-314, 500, -3850), Quaternion.identity);
			Instantiate( planet5,  new Vector3( 4354, 2, 566 ), Quaternion.identity);
			break;
		
			// stage-15
		case 15:
			game_pass_cnt = 8;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_TIE;
			star_attack_delay = 0;
			is_friend_g = false;
			// map setting
			Instantiate( Tie3_Rescue,  new Vector3(11f, -50f, -6250f), Quaternion.Euler(-90,90,0));
			Instantiate( asteroid,  new Vector3( 876f, 43f, -4541f ), Quaternion.identity);
			Instantiate( asteroid,  new Vector3( 176f, 23f, -5541f ), Quaternion.identity);
			break;
			
			// stage-16
		case 16:
			game_pass_cnt = 3;
			weapon_lock = false;
			target_type = TARGET_TURBOL;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 8;
			is_friend_g = true;
			// map setting
			Instantiate( Frigate, new Vector3(200f, -1508f, -2100f), Quaternion.identity );
			Instantiate( planet5,  new Vector3( -4354, 2, 6566 ), Quaternion.identity);
			break;
		
			// stage-17
		case 17:
			game_pass_cnt = 3;
			weapon_lock = false;
			target_type = TARGET_CANON;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 3;
			is_friend_g = true;
			// map setting
			Instantiate( Ion_Cannon,  new Vector3(-333f, -274f, -5010f), Quaternion.identity );
			Instantiate( Ion_Cannon,  new Vector3(640f, -390f, -5601f), Quaternion.identity );
			Instantiate( Ion_Cannon,  new Vector3(300f, -390f, -6544f), Quaternion.identity );
			Instantiate( starDestroyer1, new Vector3(-647f, 1223f, -3600f), Quaternion.identity );
			break;
			
		// stage-18
		case 18:
			game_pass_cnt = 12;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 3;
			is_friend_g = true;
			// map setting
			Instantiate(FalconEscape, new Vector3( 5, -33, -6309), Quaternion.identity );
			// Rotated 180 degrees about y, unlike the other star destroyer spawns.
			Instantiate( starDestroyer1, new Vector3(-647f, -1000f, -5500f), Quaternion.Euler(0, -180,0) );			
			break;
			
			// stage-19
		case 19:
			game_pass_cnt = 4;
			weapon_lock = false;
			target_type = TARGET_TURBOL;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 8;
			is_friend_g = true;
			// map setting
			Instantiate( Corvette, new Vector3(330f, -640f, -3325f), Quaternion.Euler(0f, -180f, 0f) );			
			Instantiate( planet4,  new Vector3( 222, -1130, 1763 ), Quaternion.identity);
			break;
					
			// stage-20
		case 20:
			game_pass_cnt = 15;
			weapon_lock = true;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 2;
			is_friend_g = true;
			// map setting
			inTheDeathStar = false;
			DeathSClone = Instantiate( DeathStar,  new Vector3( 0f, -800, -4000 ), Quaternion.Euler(0f, 190f, 0f ) );
			SurfaceClone = Instantiate( DeathStarSurface,  new Vector3( -2930f, 8f, -6500 ), Quaternion.identity );
			SurfaceClone.SetActive(false);
			break;

		// stage-21
		case 21:
			game_pass_cnt = 1;
			weapon_lock = false;
			target_type = TARGET_SKYWALKER;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 8;
			is_friend_g = true;
			// map setting
			Instantiate( Skywaler,  new Vector3( 20, -20, -6000 ), Quaternion.identity);
			Instantiate( planet3,  new Vector3( 1103, -785, -2955 ), Quaternion.identity);
			break;
			
			// stage-22
		case 22:
			game_pass_cnt = 2;
			weapon_lock = false;
			target_type = TARGET_TOWER;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 4;
			is_friend_g = true;
			// map setting
			Instantiate( Corvette, new Vector3(330f, -640f, -3325f), Quaternion.Euler(0f, -180f, 0f) );			
			break;
			
			// stage-23
		case 23:
			game_pass_cnt = 20;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 1;
			is_friend_g = true;
			// map setting
			Instantiate( planet4,  new Vector3( 222, 2130, 1763 ), Quaternion.identity);
			break;
			
			// stage-24
		case 24:
			game_pass_cnt = 1;
			weapon_lock = false;
			target_type = TARGET_FALCON;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 8;
			is_friend_g = true;
			// map setting
			Instantiate( FalconInto,  new Vector3( -92f, 73f, -10000 ), Quaternion.identity);			
			// Keeps the player's x and y and sets z to -9990, 10 units from the FalconInto clone
			// at z -10000.
			UserObj.transform.position = new Vector3( UserObj.transform.position.x, UserObj.transform.position.y, -9990f );
			inTheDeathStar = false;
			DeathSClone = Instantiate( DeathStar,  new Vector3( 0f, -800, -4000 ), Quaternion.Euler(0f, 190f, 0f ) );
			SurfaceClone = Instantiate( DeathStarSurface,  new Vector3( -2930f, 8f, -6500 ), Quaternion.identity );
			SurfaceClone.SetActive(false);
			break;
			
			// stage-25
		case 25:
			game_pass_cnt = 1;
			weapon_lock = false;
			target_type = TARGET_FRIGATE;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 4;
			is_friend_g = true;
			// map setting
			Instantiate( Frigate, new Vector3(200f, -1508f, -2100f), Quaternion.identity );
			Instantiate( starDestroyer1, new Vector3(-647f, 2223f, -3600f), Quaternion.identity );
			break;
		
			// stage-26
		case 26:
			game_pass_cnt = 18;
			weapon_lock = true;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 1;
			is_friend_g = true;
			// map setting
			Instantiate( planet5,  new Vector3( 4354, 2, 6566 ), Quaternion.identity);
			break;
			
		// stage-27
		case 27:
			game_pass_cnt = 2;
			weapon_lock = false;
			target_type = TARGET_CORVETTE;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 4;
			is_friend_g = true;
			// map setting
			Instantiate( Corvette, new Vector3(330f, -640f, -4325f), Quaternion.Euler(0f, 30f, 0f));			
			Instantiate( Corvette, new Vector3(2330f, -1640f, -4325f), Quaternion.Euler(0f, 30f, 0f));
			Instantiate( starDestroyer1, new Vector3(-647f, 2223f, -3600f), Quaternion.identity );
			break;
			
			// stage-28
		case 28:
			game_pass_cnt = 10;
			weapon_lock = true;
			target_type = TARGET_WING;
			enemy_type = 0;
			// The only stage that uses FAIL_TOWER.
			fail_type = FAIL_TOWER;
			star_attack_delay = 5;
			is_friend_g = true;
			// map setting
			inTheDeathStar = true;
			DeathSClone = Instantiate( DeathStar,  new Vector3( 0f, -800, -4000 ), Quaternion.Euler(0f, 190f, 0f ) );
			DeathSClone.SetActive(false);
			SurfaceClone = Instantiate( DeathStarSurface,  new Vector3( -2930f, 8f, -6500 ), Quaternion.identity );
			break;
			
			// stage-29
		case 29:
			game_pass_cnt = 2;
			weapon_lock = true;
			target_type = TARGET_FRIGATE;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 8;
			is_friend_g = true;
			// map setting
			Instantiate( Frigate, new Vector3(-2297f, -400f, -2187f), Quaternion.Euler(0f, -90, 0f) );
			Instantiate( Frigate, new Vector3(3420f, 19, -2187f), Quaternion.Euler(0f, -90f, 0f) );			
			Instantiate( Corvette, new Vector3(-27f, -127f, -3825f), Quaternion.identity);			
			break;
			
			// stage-30
		case 30:
			game_pass_cnt = 12;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_TIE;
			star_attack_delay = 0;
			is_friend_g = false;
			// map setting
			Instantiate( Tie5_Rescue,  new Vector3(11f, -50f, -6250f), Quaternion.Euler(-90,90,0));
			Instantiate( asteroid,  new Vector3( 876f, 43f, -4541f ), Quaternion.identity);
			Instantiate( asteroid,  new Vector3( 176f, 23f, -5541f ), Quaternion.identity);
			break;
			
		// stage-31
		case 31:
			game_pass_cnt = 10;
			// Overrides the baseline 8 set before the switch; stage 36 does the same with 3.
			game_fail_cnt = 5;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_TIE;
			star_attack_delay = 0;
			is_friend_g = false;
			// map setting
			Instantiate( TieDock,  new Vector3(11f, -50f, -5206f), Quaternion.identity );
			Instantiate( asteroid,  new Vector3( 145, 43f, -4541f ), Quaternion.identity);
			break;
			
			// stage-32
		case 32:
			game_pass_cnt = 2;
			weapon_lock = false;
			// Pass count 2 with one Skywalker and one Falcon: AddScore takes 1 off for each, so
			// both must fall.
			target_type = TARGET_DOUBLE;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 4;
			is_friend_g = true;
			// map setting
			Instantiate( Skywaler,  new Vector3( 20, -20, -6000 ), Quaternion.identity);
			Instantiate( Falcon,  new Vector3( -100, 45, -6400 ), Quaternion.identity);
			Instantiate( planet3,  new Vector3( 1103, -785, -2955 ), Quaternion.identity);
			break;
				
			// stage-33
		case 33:
			game_pass_cnt = 8;
			weapon_lock = false;
			target_type = TARGET_TURBOL;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 8;
			is_friend_g = true;
			// map setting
			Instantiate( Corvette, new Vector3(3630, -1940, -3325), Quaternion.Euler(0f, -180f, 0f) );			
			Instantiate( Corvette, new Vector3(330f, -640f, -3325f), Quaternion.Euler(0f, -180f, 0f) );			
			Instantiate( Corvette, new Vector3(-3630, -1940, -3325), Quaternion.Euler(0f, -180f, 0f) );			
			Instantiate( planet4,  new Vector3( 222, -1130, 1763 ), Quaternion.identity);
			break;
			
			// stage-34
		case 34:
			game_pass_cnt = 5;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_TIE;
			star_attack_delay = 0;
			// Unlike the other FAIL_TIE stages, this one keeps is_friend_g true, so PreTie1 and
			// PreTie2 survive.
			is_friend_g = true;
			// map setting
			Instantiate( WingDock,  new Vector3(11f, -50f, -5206f), Quaternion.identity );
			Instantiate( asteroid,  new Vector3( 145, 43f, -4541f ), Quaternion.identity);
			break;
			
		// stage-35
		case 35:
			game_pass_cnt = 1;
			weapon_lock = false;
			target_type = TARGET_TOWER;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 0;
			is_friend_g = true;
			// map setting
			Instantiate( ProtonObj,  new Vector3(-200, -400, -6100), Quaternion.identity );
			break;
			
			// stage-36
		case 36:
			game_pass_cnt = 10;
			game_fail_cnt = 3;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 0;
			is_friend_g = true;
			// map setting
			Instantiate( ShuttleObj,  new Vector3( 400, -100, -6300 ), Quaternion.identity );
			Instantiate( ShuttleObj,  new Vector3( -200, 0, -6300 ), Quaternion.identity );
			Instantiate( ShuttleObj,  new Vector3( 0, -100, -6300 ), Quaternion.identity );
			break;
			
			// stage-37
		case 37:
			game_pass_cnt = 40;
			weapon_lock = false;
			target_type = TARGET_WING;
			enemy_type = 0;
			fail_type = FAIL_NULL;
			star_attack_delay = 3;
			is_friend_g = true;
			// map setting
			Instantiate( planet4,  new Vector3( 222, 2130, 1763 ), Quaternion.identity);
			break;

		default:
			// Only the pass count is set here; target_type, weapon_lock, fail_type and the rest
			// keep their previous static values, and no map objects are spawned.
			game_pass_cnt = 35;
			break;
		}
		// Runs after the switch, so it sees the is_friend_g value the stage just set, or the old
		// one in the default case.
		if(!is_friend_g){
			Destroy(PreTie1);	// 이동안에는 인식안되게
			Destroy(PreTie2);	// 이동안에는 인식안되게
		}
	}
	
	void Start (){
		Score = 0;
		Killed = 0;
	}
	
	
	void Update (){
	}

    /// <summary>
    /// Called once per destroyed object; score and Killed always rise, but game_pass_cnt falls only
    /// when the name matches the stage's target. name must be the exact GameObject name, and Unity
    /// adds "(Clone)" to instantiated objects, which is why every match includes it. The count has
    /// no lower bound and can pass below zero.
    /// </summary>
    public void AddScore(int score, string name)
    {
		Score +=score;
		Killed ++;
		// 미션 성공 카운트 변수 증가시키기(성공할 경우)
		if( target_type == TARGET_FRIGATE ){
			if( name.Equals( "Sensor Unit(Clone)" )){
				game_pass_cnt--;
			}
		}else if( target_type == TARGET_TRANSPORT ){
			if( name.Equals( "Bridge(Clone)" )){
				game_pass_cnt--;
			}
		}else if( target_type == TARGET_CANON ){
			if( name.Equals( "Ion Cannon(Clone)" )){
				game_pass_cnt--;
			}
		}else if( target_type == TARGET_FALCON ){
			// Either Falcon name counts, so the same branch works for the Falcon and FalconInto
			// spawns.
			if( name.Equals( "Falcon(Clone)" )||name.Equals( "Falcon(Into)(Clone)" )){
				game_pass_cnt--;
			}
		}else if( target_type == TARGET_TURBOL ){
			if( name.Equals( "Turbolaser(Clone)" )){
				game_pass_cnt--;
			}
			if( name.Equals( "Laser_Tower(Clone)" )){
				// Invoke finds the method by its string name, so renaming Check_StarDestroy breaks
				// this call without a compile error; the check sees the BigShip objects that still
				// exist 1.2 seconds after the kill.
				Invoke("Check_StarDestroy", 1.2f);
			}
			if( name.Equals( "Sensor Unit(Clone)" )){
				Invoke("Check_StarDestroy", 1.2f);
			}
		}else if( target_type == TARGET_SKYWALKER ){
			if( name.Equals( "Skywalker(Clone)" )){
				game_pass_cnt--;
			}
		}else if( target_type == TARGET_TOWER ){
			if( name.Equals( "Laser_Tower(Clone)" ) || name.Equals( "Proton Cannon(Clone)" )){
				game_pass_cnt--;
			}
		}else if( target_type == TARGET_CORVETTE ){
			if( name.Equals( "Corvette(Clone)" )){
				game_pass_cnt--;
			}
		}else if( target_type == TARGET_DOUBLE ){
			// Each of the two names lowers the count by one; the else-if means one call never
			// counts twice.
			if( name.Equals( "Skywalker(Clone)" )){
				game_pass_cnt--;
			}else if( name.Equals( "Falcon(Clone)" )||name.Equals( "Falcon(Into)(Clone)" )){
				game_pass_cnt--;
			}
		}else{
			// Reached for TARGET_WING, and for any target_type without its own branch, so every
			// kill counts.
			game_pass_cnt--;
		}
	}

	// Into DeathStar()
	public void Into_DeathStar()
	{
		// Sets the shared flag first, then swaps the visible objects.
		inTheDeathStar = true;

		// The surface clone is checked with Unity's object test, but DeathSClone is not, so this
		// expects a stage that created it (8, 20, 24 or 28).
		if( SurfaceClone ){
			SurfaceClone.SetActive(true);
		}
		DeathSClone.SetActive(false);
	}

	// Out DeathStar()
	public void Out_DeathStar()
	{
		// Mirror of Into_DeathStar: clears the flag, hides the surface and shows the sphere again,
		// with the same expectation on DeathSClone.
		inTheDeathStar = false;
		
		if( SurfaceClone ){
			SurfaceClone.SetActive(false);
		}
		DeathSClone.SetActive(true);
	}

	// bigShip 이 모두 destroy 되었는지 체크하는 함수.
	public void Check_StarDestroy()
	{
		// Returns only active objects with that tag, and an empty array when none exist.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("BigShip");
		
		// Length is never negative, so this triggers only on an empty result; setting the count to
		// 0 completes the goal at once, however many turbolasers remain.
		if( enemies.Length <= 0 ){
			game_pass_cnt = 0;
		}
	}

	// Game_Over() == Game_Fail()
	public void GameOver()
	{
		// Finds an active GameUI in the scene; without one, the call returns null and GameOver
		// does nothing.
		GameUI gameUI = (GameUI)FindObjectOfType(typeof(GameUI));
		if ( gameUI ){
			gameUI.Mode = 1;	// Game_Over() == Game_Fail()
		}
	}
}
