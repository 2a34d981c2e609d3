/*
 * Drives the logo, intro and main menu with typed commands and checks scene names, visible labels,
 * fade alphas, camera switches and values held in Global. Each test starts on the Logo scene, and
 * most go through ToMenu, which waits 2.1 seconds and presses S. Clicks and mouse moves are screen
 * coordinates, so these numbers follow the menu's layout.
 */
using UnityEngine;
using Xunit;

// Logo, intro and main menu.
public class MenuTests : GameTest
{
	[Fact]
	public void LogoShowsLoadingAndLoadsTheIntroAfterTwoSeconds()
	{
		Assert.Contains("loading", Labels());
		Assert.Contains("100%", Labels());
		Run("wait 1.9");
		Assert.Equal("Logo", Engine.GetScene());
		Run("wait 0.2");
		Assert.Equal("Intro", Engine.GetScene());
	}

	[Fact]
	public void IntroSwitchesShotsByTheMusicFadesInAndContinuesOnAClick()
	{
		Run("wait 2.1", "wait 0.1");
		// The fade is read 0.1, 1.6 and 3.6 seconds into the intro: almost opaque, then about
		// half, then clear.
		GUITexture blackFade = Find<GUITexture>("BlackFade");
		Assert.True(blackFade.color.a > 0.9f);
		Run("wait 1.5");
		Assert.InRange(blackFade.color.a, 0.3f, 0.7f);
		Run("wait 2");
		Assert.Equal(0f, blackFade.color.a);
		Assert.True(Find<Camera>("Camera01").enabled);
		// Each shot's camera is the only one on, in the music's time windows; shot 6 comes before 5.
		int[,] shots = { { 4, 2 }, { 6, 3 }, { 6, 4 }, { 6, 6 }, { 6, 5 } };
		for (int i = 0; i < shots.GetLength(0); i++)
		{
			// The waits add up, so cameras 2, 3, 4, 6 and 5 are checked at 7.6, 13.6, 19.6, 25.6
			// and 31.6 seconds into the intro.
			Run("wait " + shots[i, 0]);
			for (int camera = 1; camera <= 6; camera++)
			{
				Assert.Equal(camera == shots[i, 1], Find<Camera>("Camera0" + camera).enabled);
			}
		}
		Assert.Contains("press 'S' to skip", Labels());
		Run("wait 10");
		Assert.DoesNotContain("press 'S' to skip", Labels());
		Assert.Contains("click to continue", Labels());
		Run("click 480 300");
		Assert.Equal("Menu", Engine.GetScene());
	}

	[Fact]
	public void PlayFadesTheScreenOutAndLoadsTheGame()
	{
		ToMenu();
		Run("click 480 375", "wait 0.5");
		Assert.Equal("Menu", Engine.GetScene());
		Assert.InRange(Find<GUITexture>("OverlayTwo").color.a, 0.3f, 0.7f);
		Run("wait 0.6");
		Assert.Equal("GameScene", Engine.GetScene());
	}

	[Fact]
	public void ShopTakesEachPriceForOneItemAndRefusesTooLittleMana()
	{
		ToMenu();
		Global globals = Globals();
		// 620 mana pays 20, 100 and 500 in turn to end at exactly 0, so the second round of clicks
		// buys nothing and each item count stays 1.
		globals.SetMana(620);
		Run("click 480 305", "wait 0.2");
		Assert.Contains("Turbo Power", Labels());
		Run("click 556 439");
		Assert.Equal(600, globals.GetMana());
		Run("click 556 319");
		Assert.Equal(500, globals.GetMana());
		Run("click 556 198");
		Assert.Equal(0, globals.GetMana());
		Run("click 556 439", "click 556 319", "click 556 198");
		Assert.Equal(new int[] { 0, 1, 1, 1 }, new int[] { globals.GetMana(), globals.GetRedMana(), globals.GetBlueMana(), globals.GetWhiteMana() });
	}

	[Fact]
	public void SettingsKnobsSetClampedVolumesAndTheBoxTogglesTheTutorial()
	{
		ToMenu();
		Global globals = Globals();
		Run("click 480 235", "wait 0.2");
		Assert.Contains("Music Volume", Labels());
		// Both checks fit volume = (x - 390) / 180: x 400 gives 10/180 and x 480 gives 0.5, while
		// x past either end clamps to 0 or 1.
		Run("mouse 570 389", "down", "mouse 400 389");
		Assert.Equal(10f / 180f, globals.GetMusicVolume(), 3);
		Run("mouse 100 389", "up");
		Assert.Equal(0f, globals.GetMusicVolume());
		Run("mouse 570 269", "down", "mouse 480 269");
		Assert.Equal(0.5f, globals.GetSoundVolume(), 3);
		// Once up has ended the drag, moving to 200 must leave the sound volume at 1.
		Run("mouse 900 269", "up", "mouse 200 269");
		Assert.Equal(1f, globals.GetSoundVolume());
		Run("click 480 150");
		Assert.False(globals.GetShowTutorial());
		Run("click 480 150");
		Assert.True(globals.GetShowTutorial());
	}

	[Fact]
	public void CreditsOpenWithTheirLabelsAndXReturnsToTheMenu()
	{
		ToMenu();
		Run("click 912 47", "wait 0.2");
		Assert.Contains("Credits", Labels());
		Assert.Contains("A Game By", Labels());
		Run("click 685 45", "wait 0.2");
		Assert.Contains("Play", Labels());
		Assert.DoesNotContain("Credits", Labels());
	}

	[Fact]
	public void HomeAsksThePageToOpenTheStudioPage()
	{
		ToMenu();
		Run("click 847 47");
		Assert.Contains("window.open('http://www.studio-home.example','_blank')", Engine.GetPage());
	}
}
