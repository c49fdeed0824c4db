/*
 * Drives the demo menu and level select scenes through text commands, and checks what each screen
 * shows, how the demo ship moves, which scene loads and when the application quits.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 25-26: the demo menu and the level select.
/// </summary>
public class OtherSceneTests : GameTest
{
	[Fact]
	public void DemoMenu_LoadsTheModesAndFliesTheShip ()
	{
		Start("mainmenu");
		string shown = Do("show");
		Assert.Contains("Texture: Logo", shown);
		Assert.Contains("Button: Invasion", shown);
		Transform ship = Obj("DemoShip").transform;
		Vector3 at = ship.position;
		Do("wait 1");
		// One second moves the ship 100 units when rounded to whole units, so it flies at 100
		// units per second.
		Assert.Equal(100f, Vector3.Distance(at, ship.position), 0);
		Do("keydown LeftArrow", "wait 0.5");
		Assert.True(ship.forward.x < -0.2f);

		Do("click Classic");
		Assert.Equal("Classic", Application.loadedLevelName);
		Assert.NotNull(Find<GameManager>());
	}

	[Fact]
	public void LevelSelect_MusicReloadAndEscape ()
	{
		Start("selectlv");
		Assert.Contains("[sound] sound_bg", Out.ToString());
		Assert.Contains("Texture: bg", Do("show"));
		// The click reloads selectlv, so the background sound starts again and the scene name
		// stays the same.
		Assert.Contains("[sound] sound_bg", Do("click btn_gateo"));
		Assert.Equal("selectlv", Application.loadedLevelName);
		Do("keydown Escape");
		Assert.True(Application.HasQuit);
	}
}
