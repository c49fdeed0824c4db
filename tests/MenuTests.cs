/*
 * Drives the main menu and its setup and upgrade screens through the host's typed commands, then
 * checks the labels, sprites, active objects, statics and saved prefs. Button presses are "press
 * Class.Method" commands and "wait" advances game time, so any check after a wait depends on the
 * menu scripts' timers. Each test begins with empty prefs, so the first Start shows defaults.
 * Tests that need saved progress write prefs with Save and call Start again before checking.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1-9: the main menu (scene mymenu) and the setup screen.
/// </summary>
public class MenuTests : GameTest
{
	[Fact]
	public void MainMenu_OpensWithSavedState ()
	{
		// With empty prefs the menu shows score 0, mission 1 of 37, Normal difficulty and fighter
		// 0, and fighter 1 is locked.
		Start();
		Assert.Equal("0", Text("GoldenText"));
		Assert.Equal("Attack 1/37", Text("AttackText"));
		Assert.Equal("Normal", Text("Diffmain"));
		Assert.Equal("tie0img", SpriteOf("SelectMainImg"));
		Assert.True(Obj("Tie1Lockimg").activeSelf);

		// These prefs are read on the next Start. Here diffcult 2 shows as Hard, and with pass_lv
		// 20 fighter 3 is unlocked while fighter 5 stays locked.
		Save("game_score", 4321);
		Save("game_lv", 7);
		Save("diffcult", 2);
		Save("fighter_type", 3);
		Save("pass_lv", 20);
		Start();
		Assert.Equal("4321", Text("GoldenText"));
		Assert.Equal("Attack 7/37", Text("AttackText"));
		Assert.Equal("Hard", Text("Diffmain"));
		Assert.Equal("tie3img", SpriteOf("SelectMainImg"));
		Assert.False(Obj("Tie3Lockimg").activeSelf);
		Assert.True(Obj("Tie5Lockimg").activeSelf);

		Do("keydown Escape");
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void Mission_StepsAndWraps ()
	{
		Start();
		// Stepping left from mission 1 wraps round to 37, which is locked. Stepping right wraps
		// back to 1, which is open, and then goes to 2, locked again because pass_lv is unset.
		Do("press MenuStart.But_SelectMissionL");
		Assert.Equal("Attack 37/37", Text("AttackText"));
		Assert.True(Active("AttackLock"));
		Do("press MenuStart.But_SelectMissionR");
		Assert.Equal("Attack 1/37", Text("AttackText"));
		Assert.False(Active("AttackLock"));
		Do("press MenuStart.But_SelectMissionR");
		Assert.Equal("Attack 2/37", Text("AttackText"));
		Assert.True(Active("AttackLock"));
	}

	[Fact]
	public void Briefing_OpensOnlyOnAnOpenMission ()
	{
		Start();
		// Mission 1 is open, so the briefing opens with its text and image and hides the selection
		// group; cancelling brings that group back.
		Do("press MenuStart.But_SelectMissionS");
		Assert.True(Active("mission"));
		Assert.False(Active("SelectMisionG"));
		Assert.Equal("Rebels contacted\n Destroy A-Wing squadron", Text("MissionText"));
		Assert.Equal("awingimg", SpriteOf("MissionImg"));
		Do("press MenuStart.But_CancelAttack");
		Assert.False(Active("mission"));
		Assert.True(Active("SelectMisionG"));

		// On locked mission 2 the briefing stays closed, and after CancelLockInfo the UpgradS
		// group is active.
		Do("press MenuStart.But_SelectMissionR", "press MenuStart.But_SelectMissionS");
		Assert.False(Active("mission"));
		Do("press MenuStart.But_CancelLockInfo");
		Assert.True(Active("UpgradS"));
	}

	[Fact]
	public void Difficulty_ChoosesAndSaves ()
	{
		Start();
		// Choosing Easy saves 0 under diffcult, shows Easy and closes the list.
		Do("press MenuStart.Diffcult_Press");
		Assert.True(Active("EasyBut") && Active("SuperBut"));
		Do("press MenuStart.Button_Easy");
		Assert.Equal("Easy", Text("Diffmain"));
		Assert.Equal(0, PlayerPrefs.GetInt("diffcult"));
		Assert.False(Active("EasyBut"));

		// With the list closed, a Hard press changes nothing: both the label and the static stay
		// at Easy.
		Do("press MenuStart.Button_Hard");
		Assert.Equal("Easy", Text("Diffmain"));
		Assert.Equal(0, MenuStart.diffcult);
	}

	[Fact]
	public void Fighter_ChoosesOrShowsTheUnlockRule ()
	{
		Start();
		// With an empty pass_lv, fighters 1 and 4 are locked. Choosing either shows its unlock
		// rule and leaves fighter_type at 0.
		Do("press MenuStart.Select_Press");
		Assert.True(Active("SelectTie0") && Active("SelectTie5"));
		Do("press MenuStart.But_SelectTie1");
		Assert.True(Active("TieLockInfo"));
		Assert.Equal("Unlock: Pass mission 5", Text("TieLockTxt"));
		Assert.Equal(0, MenuStart.fighter_type);
		Do("press MenuStart.But_SelectTie4");
		Assert.Equal("Unlock: Only for best pilot.\n Survived and destroy 100 Wings", Text("TieLockTxt"));

		// pass_lv 6 meets fighter 1's rule of passing mission 5. Choosing it saves 1, shows its
		// image and closes the selection list.
		Save("pass_lv", 6);
		Start();
		Do("press MenuStart.Select_Press", "press MenuStart.But_SelectTie1");
		Assert.Equal(1, PlayerPrefs.GetInt("fighter_type"));
		Assert.Equal("tie1img", SpriteOf("SelectMainImg"));
		Assert.False(Active("SelectTie0"));
	}

	[Fact]
	public void Launch_StickAtOnce_TiltAfterCalibration ()
	{
		// pass_lv 3 opens mission 2. With the default control the launch loads Modern at once, and
		// its HUD is already drawn within the same command batch.
		Save("pass_lv", 3);
		Start();
		string shown = Do("press MenuStart.But_SelectMissionR", "press MenuStart.But_GoAttack", "show");
		Assert.Contains("Label: HP", shown);	// the mission's HUD, drawn before the next command
		Assert.Equal("Modern", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("game_lv"));
		Assert.Equal(2, MenuStart.game_lv);

		// isctype1 2 first shows the calibration object and stays in mymenu, then loads Modern
		// once 1.5 s have passed.
		Save("isctype1", 2);
		Start();
		Do("press MenuStart.But_GoAttack");
		Assert.True(Active("CalibrateObj"));
		Assert.Equal("mymenu", Application.loadedLevelName);
		Do("wait 1.5");
		Assert.Equal("Modern", Application.loadedLevelName);
	}

	[Fact]
	public void BackgroundBattle_FightersFlyAndFight ()
	{
		Start();
		// No background fighter exists before 1.5 s; after that there is one of each side.
		Assert.Equal(0, Count("BackEnemySpawn(Clone)"));
		Do("wait 1.5");
		Assert.Equal(1, Count("BackEnemySpawn(Clone)"));
		Assert.Equal(1, Count("BackFriendSpawn(Clone)"));

		bool shot = false;
		// Polls for up to 10 s of game time, in 0.1 s steps, until any Projectile exists.
		for (int i = 0; i < 100 && !shot; i++)
		{
			Do("wait 0.1");
			shot = Engine.SceneObjects().Any(o => o.GetComponent<Projectile>());
		}
		Assert.True(shot);
		GameObject rebel = Tagged("Enemy")[0];
		Vector3 was = rebel.transform.position;
		Do("wait 0.5");
		// A distance of more than 10 units in 0.5 s means a speed of more than 20 units per
		// second.
		Assert.True(Vector3.Distance(was, rebel.transform.position) > 10);
		Assert.NotEmpty(Tagged("Friend"));
	}

	[Fact]
	public void Settings_FlipSaveAndReturnToMenu ()
	{
		Start();
		Do("press TouchEvent.But_GoSetup_P");
		Assert.Equal("Flight Controller", Text("TileText"));
		// Each toggle flips one setting, and the sprite shows it: ctype2 for the control type,
		// YROn for X reversed, YROf for Y normal.
		Do("press TouchEvent.But_CtypeToggle_P", "press TouchEvent.But_XRToggle_P", "press TouchEvent.But_YRToggle_P");
		Assert.Equal("ctype2", SpriteOf("CType_Img"));
		Assert.Equal("YROn", SpriteOf("XReverse_Img"));
		Assert.Equal("YROf", SpriteOf("YReverse_Img"));

		// X reversed: the demo ship sweeps to the left.
		float x = Obj("TieLeft").transform.position.x;
		Do("wait 0.5");
		Assert.True(Obj("TieLeft").transform.position.x < x);

		// Setting vSlider to 3 makes the listener volume 0.1 to three decimals, while
		// Effect_Volume saves the slider value 3 itself.
		Do("slider vSlider 3");
		Assert.Equal(0.1f, AudioListener.volume, 3);
		// Leaving for the menu saves all five settings, including sensitivity 7 from Slider.
		Do("slider Slider 7", "press TouchEvent.But_GoMenu_P");
		Assert.Equal("mymenu", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("isctype1"));
		Assert.Equal(1, PlayerPrefs.GetInt("isXReverse"));
		Assert.Equal(0, PlayerPrefs.GetInt("isYReverse"));
		Assert.Equal(7, PlayerPrefs.GetInt("control_sen"));
		Assert.Equal(3, PlayerPrefs.GetInt("Effect_Volume"));
	}

	[Fact]
	public void Upgrade_SpendsTheScore ()
	{
		Save("game_score", 7000);
		Start();
		Do("press TouchEvent.But_GoUpgrade_P");
		Assert.Equal("Upgrade", Text("TileText"));
		Assert.Equal("7000", Text("GoldenText"));

		Do("press TouchEvent.But_Upgrade_P");
		// After one plane upgrade the label reads Lv 2 of 20.
		Assert.Equal(" Lv 2/20", Text("PLV"));
		Do("press TouchEvent.But_Upgrade_L", "press TouchEvent.But_Upgrade_H");
		// After the three presses, plane and laser are at level 2 and light stays at 1. Of the
		// 7000, 5000 are spent, and the label shows the 2000 left.
		Assert.Equal(2, PlayerPrefs.GetInt("plane_lv"));
		Assert.Equal(2, PlayerPrefs.GetInt("laser_lv"));
		Assert.Equal(1, MenuStart.light_lv);
		Assert.Equal(2000, PlayerPrefs.GetInt("game_score"));
		Assert.Equal("2000", Text("GoldenText"));
	}
}
