/*
 * Checks the game rules by saving PlayerPrefs keys or setting static fields, starting a menu or
 * mission through the GameTest base, sending text commands, and then checking statics, saved
 * prefs, UI text and scene objects. Several tests save new values and call Start or Mission again
 * so that the new values are read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: scoring, progress, prices, locks, volume, failures, damage, weapons,
/// the AI's targets and the controls.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void AddScore_CountsOnlyTheStagesTargetByName ()
	{
		Mission(1);
		// Each target type lists the clone names that count toward it; TARGET_DOUBLE accepts
		// Skywalker and both Falcon names.
		var cases = new (int target, string[] names)[] {
			(GameManager.TARGET_FRIGATE, new[] { "Sensor Unit(Clone)" }),
			(GameManager.TARGET_TRANSPORT, new[] { "Bridge(Clone)" }),
			(GameManager.TARGET_CANON, new[] { "Ion Cannon(Clone)" }),
			(GameManager.TARGET_FALCON, new[] { "Falcon(Clone)", "Falcon(Into)(Clone)" }),
			(GameManager.TARGET_TURBOL, new[] { "Turbolaser(Clone)" }),
			(GameManager.TARGET_SKYWALKER, new[] { "Skywalker(Clone)" }),
			(GameManager.TARGET_TOWER, new[] { "Laser_Tower(Clone)", "Proton Cannon(Clone)" }),
			(GameManager.TARGET_CORVETTE, new[] { "Corvette(Clone)" }),
			(GameManager.TARGET_DOUBLE, new[] { "Skywalker(Clone)", "Falcon(Clone)", "Falcon(Into)(Clone)" }),
		};
		foreach (var c in cases)
		{
			GameManager.target_type = c.target;
			GameManager.game_pass_cnt = 10;
			// An X-Wing kill does not count for any of these typed targets, so the pass count must
			// stay at 10.
			Game.AddScore(1, "X-Wing(Clone)");
			Assert.Equal(10, GameManager.game_pass_cnt);
			foreach (string name in c.names)
				Game.AddScore(1, name);
			// Each matching name lowers the count by one; TARGET_DOUBLE, with three names, ends at
			// 7.
			Assert.Equal(10 - c.names.Length, GameManager.game_pass_cnt);
		}
		GameManager.target_type = GameManager.TARGET_WING;
		GameManager.game_pass_cnt = 10;
		Game.AddScore(1, "anything");
		// TARGET_WING counts any name at all.
		Assert.Equal(9, GameManager.game_pass_cnt);
		// Every AddScore call adds one kill and one point: 9 X-Wing calls, 13 named calls and the
		// final one make 23.
		Assert.Equal(23, Game.Killed);
		Assert.Equal(23, Game.Score);

		// Turbolaser stages end when no big ship is left.
		GameManager.target_type = GameManager.TARGET_TURBOL;
		Game.AddScore(1, "Laser_Tower(Clone)");
		Do("wait 1");
		// The count is unchanged after one second and falls straight to 0 by 1.3 seconds.
		Assert.Equal(9, GameManager.game_pass_cnt);
		Do("wait 0.3");
		Assert.Equal(0, GameManager.game_pass_cnt);
	}

	[Fact]
	public void Victory_ProgressOfTheDifficulty_CappedAndNotOnReplays ()
	{
		// Clears prefs, saves the difficulty and its pass key, starts mission lv, then zeroes the
		// pass count so the stage is won during the short wait.
		void Win (int diff, int lv, string key, int pass)
		{
			PlayerPrefs.DeleteAll();
			Save("diffcult", diff);
			Save(key, pass);
			Save("destroy100wings", 3);
			Mission(lv);
			Game.Killed = 5;
			GameManager.game_pass_cnt = 0;
			Do("wait 0.02");
		}
		// On Easy, winning level 37 leaves progress at 37, so it does not rise past that level,
		// and destroy100wings ends at 0.
		Win(0, 37, "pass0_lv", 37);
		Assert.Equal(37, PlayerPrefs.GetInt("pass0_lv"));
		Assert.Equal(0, PlayerPrefs.GetInt("destroy100wings"));
		// On Hard, winning the saved level 5 raises it to 6; after the wipe, the Normal static
		// reads 1.
		Win(2, 5, "pass2_lv", 5);
		Assert.Equal(6, PlayerPrefs.GetInt("pass2_lv"));
		Assert.Equal(1, MenuStart.pass_lv);
		// Replaying level 4 on Super below the saved 9 leaves progress at 9.
		Win(3, 4, "pass3_lv", 9);
		Assert.Equal(9, MenuStart.pass3_lv);
		// Difficulty 1 saves under pass_lv with no digit, and 3 becomes 4.
		Win(1, 3, "pass_lv", 3);
		Assert.Equal(4, PlayerPrefs.GetInt("pass_lv"));
	}

	[Fact]
	public void Upgrade_PricesAndCaps ()
	{
		Save("fighter_type", 5);
		Save("laser5_lv", 29);
		Save("plane5_lv", 20);
		Save("game_score", 7000);
		Start();
		Do("press TouchEvent.But_GoUpgrade_P");
		// For fighter 5, plane level 20 shows LV MAX, while the laser shows 29 of 30.
		Assert.Equal("LV MAX", Text("PLV"));
		Assert.Equal(" Lv 29/30", Text("LLV"));
		// The presses cost 3000 in total and leave the laser at 30, so the second laser press
		// after the cap spends nothing.
		Do("press TouchEvent.But_Upgrade_P", "press TouchEvent.But_Upgrade_L", "press TouchEvent.But_Upgrade_L");
		Assert.Equal("LV MAX", Text("LLV"));
		Assert.Equal(30, MenuStart.laser5_lv);
		Assert.Equal(4000, MenuStart.game_score);
		// Two light upgrades together cost 3000, and both the level and the score are written to
		// prefs.
		Do("press TouchEvent.But_Upgrade_H", "press TouchEvent.But_Upgrade_H");
		Assert.Equal(2, PlayerPrefs.GetInt("light5_lv"));
		Assert.Equal(1000, PlayerPrefs.GetInt("game_score"));

		// Fighter 1 has no plane level saved, and one press raises it to 1.
		Save("fighter_type", 1);
		Start();
		Do("press TouchEvent.But_GoUpgrade_P", "press TouchEvent.But_Upgrade_P");
		Assert.Equal(1, MenuStart.plane1_lv);
	}

	[Fact]
	public void Locks_MissionsFighterAndDifficulty ()
	{
		Save("pass0_lv", 11);
		Save("destroy100wings", 0);
		Start();
		// Normal: mission 2 is locked; Easy opens up to 11.
		Do("press MenuStart.But_SelectMissionR");
		// Normal progress is empty, so mission 2 is locked.
		Assert.True(Active("AttackLock"));
		Do("press MenuStart.Diffcult_Press", "press MenuStart.Button_Easy");
		Assert.False(Active("AttackLock"));
		// With destroy100wings at 0 and Easy progress 11, TIE 2 and TIE 4 are open but TIE 3 stays
		// locked.
		Assert.False(Obj("Tie2Lockimg").activeSelf);
		Assert.True(Obj("Tie3Lockimg").activeSelf);
		Assert.False(Obj("Tie4Lockimg").activeSelf);
		Do("press MenuStart.But_SelectTie4");
		Assert.Equal(4, MenuStart.fighter_type);
		Do("press MenuStart.But_SelectTie3");
		// Selecting the locked TIE 3 keeps fighter_type at 4.
		Assert.Equal(4, MenuStart.fighter_type);
		Assert.True(Obj("HardLockImg").activeSelf);

		// Normal progress 31 opens TIE 5; Hard progress 28 is not enough for Super, so the label
		// stays Easy, while 29 opens it.
		Save("pass_lv", 31);
		Save("pass2_lv", 28);
		Start();
		Assert.False(Obj("Tie5Lockimg").activeSelf);
		Do("press MenuStart.Button_Super");
		Assert.Equal("Easy", Text("Diffmain"));
		Do("press MenuStart.Button_Hard");
		Assert.Equal("Hard", Text("Diffmain"));
		Save("pass2_lv", 29);
		Start();
		Do("press MenuStart.Button_Super");
		Assert.Equal("Super", Text("Diffmain"));
	}

	[Fact]
	public void EffectVolume_Steps ()
	{
		MenuStart.setting_mode = MenuStart.MODE_SETTINGS;
		Start("setup");
		// Expected volume for each slider step; step 0 gives 0.8, the same as step 8.
		float[] volumes = { 0.8f, 0f, 0.02f, 0.1f, 0.2f, 0.3f, 0.5f, 0.7f, 0.8f, 0.9f, 1f };
		for (int v = 10; v >= 0; v--)
		{
			Do("slider vSlider " + v);
			Assert.Equal(volumes[v], AudioListener.volume, 4);
		}
		// An out-of-range step of 11 also gives 0.8.
		MenuStart.Effect_Volume = 11;
		MenuStart.Setup_Effect_Vol();
		Assert.Equal(0.8f, AudioListener.volume, 4);
	}

	[Fact]
	public void Failure_EveryStageCondition ()
	{
		Save("pass_lv", 37);
		// A failed stage shows as GameUI.Mode 1.
		void Fails (bool expected) { Assert.Equal(expected ? 1 : 0, Find<GameUI>().Mode); }
		// Queried again before each kill, so index 0 is a shuttle that is still in the scene.
		GameObject[] Named (string name) { return Engine.SceneObjects().Where(o => o.name == name).ToArray(); }

		Mission(3);	// both shield generators
		Kill("Shield1", FirstEnemy());
		Fails(false);
		Kill("Shield2", Tagged("Enemy")[0]);
		Fails(true);

		Mission(14);	// the reactor
		Kill("Reactor", FirstEnemy());
		Fails(true);

		foreach (int lv in new[] { 5, 10, 15, 30 })	// the rescued TIE
		{
			Mission(lv);
			Kill(Tagged("Friend")[0], FirstEnemy());
			Fails(true);
		}

		Mission(28);	// a laser tower
		Kill("Laser Tower", FirstEnemy());
		Fails(true);

		Mission(31);	// five docks of six
		GameObject rebel = FirstEnemy();
		// Docks 0 to 3 are four losses and the stage holds; Dock4, the fifth loss, fails it.
		for (int i = 0; i < 4; i++)
			Kill("Dock" + i, rebel);
		Fails(false);
		Kill("Dock4", rebel);
		Fails(true);

		Mission(36);	// all three shuttles
		Kill(Named("Shuttle(Clone)")[0], FirstEnemy());
		Kill(Named("Shuttle(Clone)")[0], FirstEnemy());
		Fails(false);
		Kill(Named("Shuttle(Clone)")[0], FirstEnemy());
		Fails(true);

		Mission(24);	// the Falcon reaching the station
		GameObject falcon = Obj("Falcon(Into)(Clone)");
		Do("wait 1.1");
		// After 1.1 seconds the Falcon's AI aims at the station, and moving the Falcon onto the
		// station then fails the stage.
		Assert.Equal("DeathStar(Clone)", falcon.GetComponent<AIController>().Target.name);
		falcon.transform.position = Obj("DeathStar(Clone)").transform.position;
		Do("wait 0.04");
		Fails(true);
	}

	[Fact]
	public void DamageManager_DiesOnceShieldsAndPlaneLevel ()
	{
		Save("fighter_type", 1);
		Save("plane1_lv", 5);
		Save("pass_lv", 37);
		Mission(3);
		// Fighter 1 at plane level 5 starts with 140 HP.
		Assert.Equal(140, PlayerHP.HPmax);
		Assert.Equal(140, PlayerHP.HP);

		GameObject enemy = FirstEnemy();
		enemy.GetComponent<DamageManager>().ApplyDamage(100, Player, false);
		enemy.GetComponent<DamageManager>().ApplyDamage(100, Player, false);
		Do("wait 0.02");
		Assert.False(enemy);
		// Two 100-point hits destroy the enemy and leave the score at 250.
		Assert.Equal(250, Game.Score);

		GameObject rock = new GameObject("rock");
		// A bare object with a DamageManager survives 99 damage and is gone after one more point.
		rock.AddComponent<DamageManager>().ApplyDamage(99, null, false);
		Assert.True(rock);
		rock.GetComponent<DamageManager>().ApplyDamage(1, null, false);
		Do("wait 0.02");
		Assert.False(rock);

		// The reactor's shield holds until both generators are down.
		DamageManager reactor = Get<DamageManager>("Reactor");
		reactor.ApplyDamage(100, Player, false);
		// The hit is absorbed while both generators stand; afterwards the same 100 takes the
		// reactor from 500 to 400.
		Assert.Equal(500, reactor.HP);
		Kill("Shield1", Player);
		Kill("Shield2", Player);
		reactor.ApplyDamage(100, Player, false);
		Assert.Equal(400, reactor.HP);

		Mission(14);	// the shields are gone from the start
		Get<DamageManager>("Reactor").ApplyDamage(100, Player, false);
		Assert.Equal(400, Get<DamageManager>("Reactor").HP);
	}

	[Fact]
	public void Weapons_LevelsRateAmmoAndLock ()
	{
		Save("laser_lv", 3);
		Save("light_lv", 2);
		Mission(1);
		WeaponController weapons = Player.GetComponent<WeaponController>();
		// Laser level 3 and light level 2 push damage above 20 and 60.
		Assert.True(weapons.WeaponLists[0].Damage > 20);
		Assert.True(weapons.WeaponLists[1].Damage > 60);
		// The laser damage times 60 must stay below the light damage plus 60, times 20.
		Assert.True(weapons.WeaponLists[0].Damage * 60 < weapons.WeaponLists[1].Damage * 20 + 60 * 20);

		weapons.SwitchWeapon();
		weapons.LaunchWeapon();
		weapons.LaunchWeapon();
		// Two back-to-back launches leave 9 ammo, and switching again wraps back to weapon 0.
		Assert.Equal(9, weapons.WeaponLists[1].Ammo);
		weapons.SwitchWeapon();
		Assert.Equal(0, weapons.CurrentWeapon);

		Save("pass_lv", 37);
		Mission(4);	// weapons locked
		// Weapons are locked in mission 4, so the switch press does nothing and the icon shows the
		// cancel sprite.
		Do("press PlayerController.But_Switch_Wep");
		Assert.Equal(0, Player.GetComponent<WeaponController>().CurrentWeapon);
		Assert.Equal("cancel", SpriteOf("S_Wep_Img"));
	}

	[Fact]
	public void AI_HuntsTheNearestTargetOfItsTags ()
	{
		Mission(1);
		GameObject enemy = FirstEnemy();
		// PreTie1 is 100 units from the enemy and the player is 600 away, so the nearer PreTie1 is
		// chosen.
		enemy.transform.position = new Vector3(0, 0, -5000);
		Obj("PreTie1").transform.position = new Vector3(0, 0, -5100);
		Player.transform.position = new Vector3(0, 0, -5600);
		Do("wait 1.1");
		Assert.Equal("PreTie1", enemy.GetComponent<AIController>().Target.name);
		Assert.Equal("Enemy", Get<AIController>("PreTie1").Target.tag);
	}

	[Fact]
	public void Controls_TiltCalibrationReverseAndDesktopKeys ()
	{
		// Returns how much the player's forward x changes during half a second after the command.
		float Turn (string command)
		{
			Vector3 heading = Player.transform.forward;
			Do(command, "wait 0.5");
			return Player.transform.forward.x - heading.x;
		}
		// With control type 2 this tilt turns left; isXReverse 1 turns it right.
		Save("isctype1", 2);
		Mission(1);
		Assert.True(Turn("tilt 0.3 0 -0.95") < -0.2f);
		Save("isXReverse", 1);
		Mission(1);
		Assert.True(Turn("tilt 0.3 0 -0.95") > 0.2f);

		PlayerPrefs.DeleteAll();
		// With the second argument true, RightArrow turns right, Z adds more than 5 to the speed,
		// C enables the cockpit camera and Fire2 selects weapon 1.
		Mission(1, true);
		Assert.True(Turn("keydown RightArrow") > 0.2f);
		float speed = Player.GetComponent<Rigidbody>().velocity.magnitude;
		Do("keyup RightArrow", "keydown Z", "wait 0.5");
		Assert.True(Player.GetComponent<Rigidbody>().velocity.magnitude > speed + 5);
		Do("keydown C", "keydown Fire2");
		Assert.True(Get<Camera>("XWingObj_Cockpit").enabled);
		Assert.Equal(1, Player.GetComponent<WeaponController>().CurrentWeapon);
	}

	[Fact]
	public void DeathStarSurface_TrenchBlackholeNoGAndGroups ()
	{
		Save("pass_lv", 37);
		Mission(8);
		// The position reached after moving onto the station is kept as the entry point.
		Player.transform.position = Obj("DeathStar(Clone)").transform.position;
		Do("wait 0.04");
		Vector3 entry = Player.transform.position;
		Player.GetComponent<FlightSystem>().Speed = 0;

		Player.transform.position = Obj("NoG_Area").transform.position;
		Do("wait 0.04");
		// EnemyG is inactive inside NoG_Area, and a second later the first trench segment is
		// active.
		Assert.False(Obj("EnemyG").activeSelf);
		Do("wait 1");
		Assert.True(Obj("TrenchSegment0").activeSelf);
		Player.transform.position = Obj("Blackhole").transform.position;
		Do("wait 0.1");
		// The black hole turns EnemyG back on and takes HP into the 60 to 80 range.
		Assert.True(Obj("EnemyG").activeSelf);
		Assert.InRange(PlayerHP.HP, 60, 80);

		// Rising 100 units above the entry point fails the stage.
		Player.transform.position = entry + new Vector3(0, 100, 0);
		Do("wait 0.04");
		Assert.Equal(1, Find<GameUI>().Mode);

		Mission(28);
		Assert.True(Obj("Shidle").activeSelf);

		Mission(3);
		GameObject ship = Obj("Star Destroyer(Clone)");
		Player.transform.position = ship.transform.position + new Vector3(0, 0, 1400);
		Do("wait 0.04");
		// AreaEnemyG is active 1400 units from the Star Destroyer and inactive at 1600, so its
		// edge lies between the two.
		Assert.True(Obj("AreaEnemyG").activeSelf);
		Player.transform.position = ship.transform.position + new Vector3(0, 0, 1600);
		Do("wait 0.04");
		Assert.False(Obj("AreaEnemyG").activeSelf);
	}
}
