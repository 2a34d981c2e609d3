/*
 * Plays the tutorial through GameTest's helpers, stepping it with Enter and reading the track's
 * private tutorialStep and obstacles fields. One test walks every step and checks that the item
 * counts set before the tutorial come back when it reloads the game. The other dies in the
 * tutorial and checks that nothing is banked or sent to the portal.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The tutorial run and what it leaves in Global.
public class TutorialTests : GameTest
{
	[Fact]
	public void EnterWalksTheStepsAndTheLastReloadsTheGameWithTheSavedCounts()
	{
		ToMenu();
		Global globals = Globals();
		globals.SetRedMana(2);
		globals.SetBlueMana(3);
		globals.SetWhiteMana(4);
		TerrainScript track = StartTutorial();
		// Starting the tutorial zeroes the three item counts, and the values 2, 3 and 4 set above
		// must return after the final step.
		Assert.Equal(new int[] { 0, 0, 0 }, new int[] { globals.GetRedMana(), globals.GetBlueMana(), globals.GetWhiteMana() });
		WaitFor(() => Labels().Contains("(press enter)"), 1);
		WalkTutorial(track, 4);
		Assert.Equal(new string[] { "obstacle1", "obstacle2", "obstacle1" }, Obstacles(track).ConvertAll(obstacle => obstacle.name).ToArray());
		WalkTutorial(track, 5);
		Assert.Empty(Obstacles(track));
		Assert.Contains("Well done!\n", Labels());
		WalkTutorial(track, 8);
		Assert.Equal("obstacle13", Obstacles(track)[0].name);
		WalkTutorial(track, 12);
		Assert.Equal("obstacle14", Obstacles(track)[0].name);
		Assert.Equal(100f, Find<Player>("Player").GetTurboBoost());
		WalkTutorial(track, 14);
		// By step 14 each count reads 1, handed out within the tutorial itself.
		Assert.Equal(new int[] { 1, 1, 1 }, new int[] { globals.GetRedMana(), globals.GetBlueMana(), globals.GetWhiteMana() });
		Run("wait 2");
		Assert.Contains("obstacle16", Obstacles(track).ConvertAll(obstacle => obstacle.name));
		WalkTutorial(track, 15);
		Player player = Find<Player>("Player");
		Run("wait 0.5", "press Return");
		// The reload shows as a new Player object; after it the tutorial flag is off and the
		// runner is alive.
		WaitFor(() => Find<Player>("Player") != player, 2);
		Assert.False(globals.GetShowTutorial());
		Assert.Equal(new int[] { 2, 3, 4 }, new int[] { globals.GetRedMana(), globals.GetBlueMana(), globals.GetWhiteMana() });
		Assert.False(Find<Player>("Player").GetDead());
	}

	[Fact]
	public void TutorialRunBanksNothingAndItsRestartReloadsTheTutorial()
	{
		TerrainScript track = StartTutorial();
		Player player = Find<Player>("Player");
		WalkTutorial(track, 4);
		// The first pickup is in lane 4, and the next stone too.
		SteerTo(player, 4);
		WaitFor(player.GetDead, 20);
		// Dying after one pickup leaves mana 1 on the Player, yet Global's mana and best score
		// stay 0 and no stats submit call reaches the page.
		Assert.Equal(1, player.GetMana());
		Run("wait 2.2");
		Assert.Equal(new string[] { "Tutorial", "Restart\nTutorial", "Start\nGame", "Menu" }, Labels().ToArray());
		Assert.Equal(0, Globals().GetMana());
		Assert.Equal(0, Globals().GetBestScore());
		Assert.DoesNotContain(Engine.GetPage(), call => call.StartsWith("kongregate.stats.submit"));
		// The Restart Tutorial button at 400, 247 loads a fresh Player with the tutorial still on.
		Run("click 400 247", "wait 0.1");
		Assert.NotSame(player, Find<Player>("Player"));
		Assert.True(Globals().GetShowTutorial());
		WaitFor(() => Labels().Contains("(press enter)"), 1);
	}
}
