/*
 * Launches missions from the menu with the Mission helper and checks the Modern scene. The tests
 * cover stage setup, flight and fire controls, cameras and HUD, scoring, victory, failure, pause,
 * enemy waves, big ships, special stages, effects, ads and the UIButton bridge. The HUD is read
 * from the "show" command's text and time is moved on with "wait". Many tests set components
 * directly — they disable flight or AI, set HP or ammo, or move the player — to make one outcome
 * certain. Kill applies 100000 damage, so checks made right after it see that frame's results.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 10-24: a mission (scene Modern), launched from the menu.
/// </summary>
public class MissionTests : GameTest
{
	[Fact]
	public void StageSetup_ShowsTheChosenFighterAndTheTarget ()
	{
		// fighter_type 2 shows AWingObj as the player's ship and hides the other models. Mission 6
		// has one transport, and the HUD shows the transport target icon and a count label of 1.
		Save("fighter_type", 2);
		Mission(6);
		Assert.True(Obj("AWingObj").activeSelf);
		Assert.False(Obj("XWingObj").activeSelf || Obj("YWingObj").activeSelf || Obj("Tie5Obj").activeSelf);
		Assert.Equal(1, Count("Transport(Clone)"));
		string hud = Do("show");
		Assert.Contains("Texture: target_transport", hud);
		Assert.Contains("Label:  1", hud);
	}

	[Fact]
	public void Fly_JoystickSteersAndSpeedButtons ()
	{
		Mission(1);
		Vector3 heading = Player.transform.forward;
		// Holding a touch at 258,150 steers. After 0.5 s the forward x has dropped by more than
		// 0.2.
		Do("touch 258 150", "wait 0.5");
		Assert.True(Player.transform.forward.x < heading.x - 0.2f);	// facing -z, a right turn goes to -x
		// After release and 0.1 s to settle, the heading changes by less than 0.001 over the next
		// 0.5 s, so no turn goes on without input.
		Do("untouch", "wait 0.1");
		heading = Player.transform.forward;
		Do("wait 0.5");
		Assert.True(Vector3.Distance(heading, Player.transform.forward) < 0.001f);

		// Speed up adds more than 2 within 1 s. After release the speed is back to the base value,
		// to one decimal, within 2 s. Speed down takes it more than 2 below the base.
		float speed = Player.GetComponent<Rigidbody>().velocity.magnitude;
		Do("press PlayerController.But_SpeedUp_P", "wait 1");
		Assert.True(Player.GetComponent<Rigidbody>().velocity.magnitude > speed + 2);
		Do("press PlayerController.But_SpeedUp_R", "wait 2");
		Assert.Equal(speed, Player.GetComponent<Rigidbody>().velocity.magnitude, 1);
		Do("press PlayerController.But_SpeedDn_P", "wait 1");
		Assert.True(Player.GetComponent<Rigidbody>().velocity.magnitude < speed - 2);
	}

	[Fact]
	public void Fire_ShotsHitAndDamage_AmmoAndWeaponSwitch ()
	{
		Mission(1);
		// A still target ahead of the player.
		GameObject target = FirstEnemy();
		// The target is frozen 60 units straight ahead and the player is stopped, so aim alone
		// decides whether the shots hit.
		target.GetComponent<FlightSystem>().enabled = false;
		target.GetComponent<AIController>().enabled = false;
		target.GetComponent<Rigidbody>().velocity = Vector3.zero;
		target.GetComponent<DamageManager>().HP = 10000;
		target.transform.position = Player.transform.position + Player.transform.forward * 60;
		Player.GetComponent<FlightSystem>().enabled = false;
		Player.GetComponent<Rigidbody>().velocity = Vector3.zero;

		// A finger on the fire button.
		Do("touch 1200 100", "press PlayerController.But_Fire_P", "wait 1");
		Assert.True(Count("LaserBolt(Clone)") > 2);
		Assert.True(target.GetComponent<DamageManager>().HP < 10000);
		// After release and 0.1 s, the target's HP then holds for a further second, so firing ends
		// with the button.
		Do("press PlayerController.But_Fire_R", "wait 0.1");
		int hp = target.GetComponent<DamageManager>().HP;
		Do("wait 1");
		Assert.Equal(hp, target.GetComponent<DamageManager>().HP);

		// The second weapon shows the missile icon and 10 rounds. With its ammo set to 1, one shot
		// empties it and the HUD shows Reloading 4; 2 s later the ammo is back at 10.
		Do("press PlayerController.But_Switch_Wep");
		Assert.Equal("missile_icon", SpriteOf("Fire_Img"));
		Assert.Contains("Label: 10", Do("show"));
		Player.GetComponent<WeaponController>().WeaponLists[1].Ammo = 1;
		Do("press PlayerController.But_Fire_P", "wait 1.5");
		Assert.Contains("Label: Reloading 4", Do("show"));
		Do("press PlayerController.But_Fire_R");
		Do("wait 2");
		Assert.Equal(10, Player.GetComponent<WeaponController>().WeaponLists[1].Ammo);
	}

	[Fact]
	public void Cameras_CockpitViewShowsTheHud ()
	{
		Mission(1);
		// An enemy is put 300 units ahead so the HUD has a target to draw.
		FirstEnemy().transform.position = Player.transform.position + Player.transform.forward * 300;
		Do("press PlayerController.But_Switch_Cam");
		Assert.True(Get<Camera>("XWingObj_Cockpit").enabled);
		Assert.False(Get<Camera>("ThirdCamera").enabled);
		string hud = Do("show");
		foreach (string part in new[] { "Texture: Crosshair_in", "Texture: XwingTargetTexture", "Texture: gui_speed", "SPD", "Texture: NavTexture", "Texture: RadarFrame", "Texture: EnemyDot" })
			Assert.Contains(part, hud);

		// A second switch returns to the third-person camera, whose HUD has no SPD readout.
		Do("press PlayerController.But_Switch_Cam");
		Assert.True(Get<Camera>("ThirdCamera").enabled);
		Assert.DoesNotContain("SPD", Do("show"));
	}

	[Fact]
	public void Kill_ScoresCountsAndHealsUpToHPmax ()
	{
		Mission(1);
		// A kill by the player scores 250, leaves game_pass_cnt at 4 and heals 20, from 50 to 70.
		// The HP+20 notice is gone after 2 s.
		PlayerHP.HP = 50;
		Kill(FirstEnemy(), Player);
		Assert.Equal(250, Game.Score);
		Assert.Equal(4, GameManager.game_pass_cnt);
		Assert.Equal(70, PlayerHP.HP);
		Assert.Contains("Label: HP+20", Do("show"));
		Do("wait 2");
		Assert.DoesNotContain("HP+", Do("show"));

		PlayerHP.HP = 90;
		Kill(FirstEnemy(), Player);
		// Healing is capped: 90 + 20 gives 100, not 110.
		Assert.Equal(100, PlayerHP.HP);
		// A kill by anyone else counts nothing.
		Kill(FirstEnemy(), Obj("PreTie1"));
		// The second player kill left the count at 3, and PreTie1's kill leaves it there.
		Assert.Equal(3, GameManager.game_pass_cnt);
		// A kill before the notice hides shows it for 2 s again.
		Get<XwingEnemySpawner>("EnemyG").enemyCount = 2;
		for (int i = 0; i < 500 && Tagged("Enemy").Length < 2; i++)
			Do("wait 0.1");
		Kill(Tagged("Enemy")[0], Player);
		Do("wait 1.5");
		Kill(FirstEnemy(), Player);
		Do("wait 1");
		Assert.Contains("Label: HP+20", Do("show"));
	}

	[Fact]
	public void Victory_AdvancesProgressAndReturnsToMenu ()
	{
		Mission(1);
		// With the count at 1 this kill is the last. Victory saves pass_lv 2, the score 250 and 99
		// under destroy100wings.
		GameManager.game_pass_cnt = 1;
		Kill(FirstEnemy(), Player);
		Assert.True(GameUI.victory);
		Assert.Equal(2, PlayerPrefs.GetInt("pass_lv"));
		Assert.Equal(250, PlayerPrefs.GetInt("game_score"));
		Assert.Equal(99, PlayerPrefs.GetInt("destroy100wings"));
		// The result window shows after 2.1 s with time stopped. Main menu loads mymenu and sets
		// timeScale back to 1.
		Do("wait 2.1");
		Assert.Contains("Label: Mission completed\\n\\n + $250", Do("show"));
		Assert.Equal(0f, Time.timeScale);
		Do("click Main menu");
		Assert.Equal("mymenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Failure_PlayerDeathShowsGameOverAndRestarts ()
	{
		Mission(1);
		// The player killed by an enemy shows Game Over with two buttons and switches to
		// ExternalCamera. Restart reloads Modern with a new Player and no Game Over box.
		Kill(Player, FirstEnemy());
		string shown = Do("show");
		Assert.Contains("Box: Game Over", shown);
		Assert.Contains("Button: Restart", shown);
		Assert.Contains("Button: Main menu", shown);
		Assert.True(Get<Camera>("ExternalCamera").enabled);
		Do("click Restart");
		Assert.Equal("Modern", Application.loadedLevelName);
		Assert.NotNull(Player);
		Assert.DoesNotContain("Game Over", Do("show"));
	}

	[Fact]
	public void Pause_FreezesTimeAndSound ()
	{
		Mission(1);
		// Escape pauses time and audio: over 1 s of waiting the player does not move.
		Do("keydown Escape", "keyup Escape");
		Assert.Contains("Box: Pause", Do("show"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Vector3 at = Player.transform.position;
		Do("wait 1");
		Assert.Equal(at, Player.transform.position);
		Do("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);

		// Leaving from the pause box, here opened by its button, also sets timeScale back to 1.
		Do("press GameUI.PauseBut_Press", "wait 0.02", "click Main menu");
		Assert.Equal("mymenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EnemyWaves_WaitThenKeepUpToEnemyCount ()
	{
		// pass_lv 37 opens every mission.
		Save("pass_lv", 37);
		Mission(2);	// star_attack_delay 3, X-Wings
		// The attack delay keeps the sky empty at 0.5 s. After 20 s the spawner holds exactly
		// enemyCount enemies.
		Do("wait 0.5");
		Assert.Empty(Tagged("Enemy"));
		Get<XwingEnemySpawner>("EnemyG").enemyCount = 3;
		Do("wait 20");
		GameObject[] enemies = Tagged("Enemy");
		Assert.Equal(3, enemies.Length);
		Assert.All(enemies, e => Assert.Equal("X-Wing(Clone)", e.name));
		AIController ai = enemies[0].GetComponent<AIController>();
		// A spawned enemy's AI has left Idle and targets an object tagged User or Friend.
		Assert.NotEqual(AIState.Idle, ai.State);
		Assert.Contains(ai.Target.tag, new[] { "User", "Friend" });
	}

	[Fact]
	public void BigShips_TowersCorvettesFrigatesAndTurbolasers ()
	{
		Mission(27);	// two corvettes to destroy
		GameObject corvette = Obj("Corvette(Clone)");
		// Killing every laser tower of one corvette destroys the corvette with a single explosion
		// and lowers the count from 2 to 1. The score reaches 250 + 250 + 200, which is 700.
		foreach (Transform tower in corvette.GetComponentsInChildren<Transform>().Where(t => t.name == "Laser_Tower(Clone)").ToArray())
			Kill(tower.gameObject, Player);
		Assert.False(corvette);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal(1, GameManager.game_pass_cnt);
		Assert.Equal(250 + 250 + 200, Game.Score);

		Mission(16);	// a frigate: its three turbolasers
		GameObject sensor = Obj("Sensor Unit(Clone)");
		// 1000 damage leaves the sensor unit at 300 HP.
		sensor.GetComponent<DamageManager>().ApplyDamage(1000, Player, false);
		Assert.Equal(300, sensor.GetComponent<DamageManager>().HP);
		GameObject turbolaser = Obj("Turbolaser(Clone)");
		// Killing a turbolaser removes ShieldPatrick, and game_pass_cnt becomes 2.
		Kill(turbolaser, Player);
		Assert.False(Obj("ShieldPatrick"));
		Assert.Equal(2, GameManager.game_pass_cnt);
		// After the sensor dies the frigate is gone within one more frame, and 1.2 s later the
		// count is 0.
		Kill(sensor, Player);
		Do("wait 0.02");
		Assert.False(Obj("Frigate(Clone)"));
		Do("wait 1.2");
		Assert.Equal(0, GameManager.game_pass_cnt);
	}

	[Fact]
	public void DeathStar_IntoTheSurfaceAndOut ()
	{
		Save("pass_lv", 37);
		Mission(8);
		Assert.True(Active("DeathStar(Clone)"));
		Assert.False(Active("DeathStarSurface(Clone)"));
		// Moving onto the Death Star swaps to its surface within 0.04 s and puts the player within
		// 5 units of (0, -2, -6533).
		Player.transform.position = Obj("DeathStar(Clone)").transform.position;
		Do("wait 0.04");
		Assert.True(GameManager.inTheDeathStar);
		Assert.True(Active("DeathStarSurface(Clone)"));
		Assert.False(Active("DeathStar(Clone)"));
		Assert.True(Vector3.Distance(new Vector3(0, -2, -6533), Player.transform.position) < 5);

		// 300 units further along -z, the player leaves the surface and the two objects swap back.
		Player.transform.position = new Vector3(0, -2, -6533 - 300);
		Do("wait 0.04");
		Assert.False(GameManager.inTheDeathStar);
		Assert.True(Active("DeathStar(Clone)"));
		Assert.False(Active("DeathStarSurface(Clone)"));
	}

	[Fact]
	public void OtherShips_FalconEscapesAndShuttlesFly ()
	{
		Save("pass_lv", 37);
		Mission(18);
		// The Falcon moves more than 40 units in 2 s and is gone after 20 s in total.
		GameObject falcon = Obj("Falcon(Clone)");
		Vector3 at = falcon.transform.position;
		Do("wait 2");
		Assert.True(Vector3.Distance(at, falcon.transform.position) > 40);
		Do("wait 18");
		Assert.False(falcon);

		Mission(36);
		GameObject shuttle = Obj("Shuttle(Clone)");
		// The shuttle closes 100 units a second on (700, -150, -1000), checked to the nearest
		// whole unit.
		float far = Vector3.Distance(shuttle.transform.position, new Vector3(700, -150, -1000));
		Do("wait 1");
		Assert.Equal(far - 100, Vector3.Distance(shuttle.transform.position, new Vector3(700, -150, -1000)), 0);
	}

	[Fact]
	public void HitsAndEffects_CollisionShakeChirpAndLaserBolt ()
	{
		Mission(1);
		PlayerHP.HP = 500;
		Transform cockpit = Obj("XWingObj_Cockpit").transform;
		Vector3 rest = cockpit.localPosition;
		// The player is put 52 units along z from an asteroid. One frame costs at least 100 HP,
		// starts the shake and moves the cockpit camera.
		Player.transform.position = Obj("asteroid(Clone)").transform.position + new Vector3(0, 0, 52);
		Do("wait 0.02");
		Assert.True(PlayerHP.HP <= 400);
		Assert.True(Player.GetComponent<CameraShake>().shake > 0);
		Assert.NotEqual(rest, cockpit.localPosition);

		// After 1 s far from anything, the cockpit is back at its rest position exactly.
		Player.transform.position = new Vector3(0, 5000, 0);
		Do("wait 1");
		Assert.Equal(rest, cockpit.localPosition);

		// In the cockpit view a sound_r2d2 line is printed within 5 s.
		Do("press PlayerController.But_Switch_Cam");
		Assert.Contains("[sound] sound_r2d2", Do("wait 5"));

		// After 0.3 s of firing a bolt is visible, and its first child is an active trail with
		// time 0.25.
		Do("touch 1200 100", "press PlayerController.But_Fire_P", "wait 0.3");
		GameObject bolt = Obj("LaserBolt(Clone)");
		Assert.True(bolt.GetComponent<Renderer>().enabled);
		Transform trail = bolt.transform.GetChild(0);
		Assert.True(trail.gameObject.activeSelf);
		Assert.Equal(0.25f, trail.GetComponent<TrailRenderer>().time);
	}

	[Fact]
	public void Ads_LoadedAtStartShownOnLeaving ()
	{
		Save("game_lv", 1);
		Start();
		// Entering the mission loads an ad within 0.04 s. After the player's death with no killer,
		// Main menu displays the interstitial.
		string shown = Do("press MenuStart.But_GoAttack", "wait 0.04");
		Assert.Contains("[ads] AdsStart.LoadAd", shown);
		Kill(Player, null);
		Assert.Contains("[ads] AdsStart.displayInterstitial", Do("click Main menu"));
		Assert.Equal("mymenu", Application.loadedLevelName);
	}

	[Fact]
	public void UIButton_ActsAsThePlayersButtons ()
	{
		Mission(1);
		// UIButton's handlers act on the player's state. Fire sets but_onfire and shoots, FireStop
		// clears it, NextWeapon selects weapon 1 and ModeSwitcher turns on the cockpit camera.
		Do("touch 1200 100", "press UIButton.OnFire", "wait 0.5");
		Assert.True(PlayerController.but_onfire);
		Assert.True(Count("LaserBolt(Clone)") > 0);
		Do("press UIButton.FireStop");
		Assert.False(PlayerController.but_onfire);
		Do("press UIButton.NextWeapon");
		Assert.Equal(1, Player.GetComponent<WeaponController>().CurrentWeapon);
		Do("press UIButton.ModeSwitcher");
		Assert.True(Get<Camera>("XWingObj_Cockpit").enabled);
	}
}
