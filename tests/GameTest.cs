using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the host does: its scene builders and typed commands. Each test starts with
/// empty prefs and the statics that outlive a scene back at their start values; the menu then
/// loads MenuStart's statics from the prefs, as on a first run.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Out = new StringWriter();

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
		PlayerPrefs.DeleteAll();
		GameUI.modestatic = 0;
		GameUI.victory = false;
		GameManager.fail_type = GameManager.FAIL_NULL;
		GameManager.star_attack_delay = 0;
		GameManager.inTheDeathStar = false;
		RadarSystem.show_radar = false;
		MenuStart.setting_mode = MenuStart.MODE_SETTINGS;
	}

	// Unity logs an exception in a message method and goes on; a job that throws is still broken.
	public void Dispose ()
	{
		Assert.DoesNotContain("Exception", Out.ToString());
	}

	protected static void Save (string key, int value) { PlayerPrefs.SetInt(key, value); }

	/// <summary>
	/// Starts the host in scene.
	/// </summary>
	protected void Start (string scene = "mymenu", bool desktop = false)
	{
		Commands.Start(scene, desktop, Out);
	}

	/// <summary>
	/// From the menu, launches mission lv (stick control unless the prefs say otherwise).
	/// </summary>
	protected void Mission (int lv, bool desktop = false)
	{
		Save("game_lv", lv);
		Start("mymenu", desktop);
		Do("press MenuStart.But_GoAttack");
		if (MenuStart.isctype1 != 1)
			Do("wait 1.5");	// tilt control calibrates first
		Assert.Equal("Modern", Application.loadedLevelName);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	protected string Do (params string[] lines)
	{
		StringWriter w = new StringWriter();
		foreach (string line in lines)
			Commands.Run(line, w);
		Out.Write(w.ToString());
		return w.ToString();
	}

	protected static GameObject Obj (string name) { return Commands.FindObject(name); }
	protected static T Get<T> (string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static T Find<T> () where T : Component { return Engine.Find<T>(); }
	protected static string Text (string name) { return Get<Text>(name).text; }
	protected static string SpriteOf (string name) { return Get<Image>(name).sprite.name; }
	protected static bool Active (string name) { GameObject go = Obj(name); return go && go.activeInHierarchy; }
	protected static GameObject[] Tagged (string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	protected static int Count (string name) { return Engine.SceneObjects().Count(o => o.name == name && o.activeInHierarchy); }

	protected static GameObject Player { get { return Obj("Player"); } }
	protected static DamageManager PlayerHP { get { return Player.GetComponent<DamageManager>(); } }
	protected static GameManager Game { get { return Find<GameManager>(); } }

	/// <summary>
	/// Kills obj as a shot of killer would, and runs the frame that follows.
	/// </summary>
	protected void Kill (GameObject obj, GameObject killer)
	{
		obj.GetComponent<DamageManager>().ApplyDamage(100000, killer, false);
		Do("wait 0.02");
	}

	protected void Kill (string name, GameObject killer) { Kill(Obj(name), killer); }

	/// <summary>
	/// The first enemy fighter, after the stage's attack delay.
	/// </summary>
	protected GameObject FirstEnemy ()
	{
		for (int i = 0; i < 500 && Tagged("Enemy").Length == 0; i++)
			Do("wait 0.1");
		return Tagged("Enemy")[0];
	}
}
