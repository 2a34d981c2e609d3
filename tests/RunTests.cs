/*
 * Exercises the running game through the shared test helpers: track tile recycling and obstacle
 * layout, steering, jumping and items, mana pickups and the magnet, the HUD and highscore banner,
 * pause, and the game-over screen. Most tests call `ToGame(false)`, then script input with `Run`
 * steps such as press, hold, click and wait, and read private state with `Field`. Mana counts are
 * seeded through `Globals()` before the matching item key is pressed, because every item spends
 * one count. Long runs keep the runner alive by pressing Alpha3 at intervals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The running game: track, runner, mana, HUD, pause and game over.
public class RunTests : GameTest
{
	[Fact]
	public void TrackRecyclesTilesWithAnObstacleEachAndAGateSequenceAtThreeThousand()
	{
		Player player = ToGame(false);
		TerrainScript track = Find<TerrainScript>("World");
		RunInvincible(118);
		float z = player.transform.position.z;
		// The five tiles in "terrains" sit 50 apart in order, starting 50 to 100 units behind the
		// runner. Each tile links the next as topNeighbor and the previous as bottomNeighbor, with
		// null at the two ends.
		List<GameObject> tiles = Field<List<GameObject>>(track, "terrains");
		Assert.Equal(5, tiles.Count);
		Assert.InRange(tiles[0].transform.position.z, z - 100, z - 50);
		for (int i = 0; i < 5; i++)
		{
			Terrain terrain = tiles[i].GetComponent<Terrain>();
			Assert.Equal(tiles[0].transform.position.z + 50 * i, tiles[i].transform.position.z);
			Assert.Same(i < 4 ? tiles[i + 1].GetComponent<Terrain>() : null, terrain.topNeighbor);
			Assert.Same(i > 0 ? tiles[i - 1].GetComponent<Terrain>() : null, terrain.bottomNeighbor);
		}
		List<GameObject> obstacles = Obstacles(track);
		// The newest obstacle sits on the front tile, and obstacles are spaced 50 apart, with the
		// oldest no more than 500 units behind.
		Assert.Equal(tiles[4].transform.position.z, obstacles[obstacles.Count - 1].transform.position.z);
		for (int i = 1; i < obstacles.Count; i++)
		{
			Assert.Equal(obstacles[i - 1].transform.position.z + 50, obstacles[i].transform.position.z);
		}
		Assert.True(obstacles[0].transform.position.z >= z - 500);
		List<string> names = obstacles.ConvertAll(obstacle => obstacle.name);
		int gate = names.IndexOf("obstacle14");
		// The gate, obstacle14, must have an obstacle16 on each side. If it were first or missing,
		// GetRange would get a negative index and throw.
		Assert.Equal(new string[] { "obstacle16", "obstacle14", "obstacle16" }, names.GetRange(gate - 1, 3));
		GameObject milestone = GameObject.Find("Milestone");
		// The milestone stands at 4000 with the label "4000m".
		Assert.Equal(4000f, milestone.transform.position.z);
		Assert.Equal("4000m", milestone.transform.FindChild("Meter").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void RunnerSteersJumpsUsesTurboAndItems()
	{
		Player player = ToGame(false);
		Global globals = Globals();
		globals.SetRedMana(1);
		globals.SetBlueMana(1);
		globals.SetWhiteMana(1);
		Run("press Alpha3");
		Assert.Equal(0, globals.GetWhiteMana());
		// One second of A pins x at -steerLimit, and 0.2 seconds of D then moves it 3 units.
		Run("hold A 1");
		Assert.Equal(-player.steerLimit, player.transform.position.x);
		Run("hold D 0.2");
		Assert.Equal(-player.steerLimit + 3f, player.transform.position.x, 2);
		// A jump is above 1.5 after 0.2 seconds and back on the ground by 1.2 seconds.
		Run("press Space", "wait 0.2");
		Assert.True(player.transform.position.y > 1.5f);
		Run("wait 1");
		Assert.Equal(0f, player.transform.position.y);
		float z = player.transform.position.z;
		int score = player.GetScore();
		Run("wait 1");
		// One second of running moves the runner forward by runSpeed and adds about 30 points.
		Assert.Equal(z + player.runSpeed, player.transform.position.z, 1);
		Assert.InRange(player.GetScore() - score, 29, 31);
		// Alpha1 spends the red mana to fill turbo to 100. W then covers 60 to 64 units in a
		// second while the boost drains to about 79, and turbo is spent and off within five more
		// seconds.
		Run("press Alpha1");
		Assert.Equal(100f, player.GetTurboBoost());
		Assert.Equal(0, globals.GetRedMana());
		z = player.transform.position.z;
		Run("press W", "wait 1");
		Assert.True(player.GetUseTurbo());
		Assert.InRange(player.transform.position.z - z, 60f, 64f);
		Assert.InRange(player.GetTurboBoost(), 78f, 80f);
		Run("wait 5");
		Assert.False(player.GetUseTurbo());
		Assert.Equal(0f, player.GetTurboBoost());
		Run("press Alpha2");
		Assert.True(player.GetMagnetic());
		Assert.Equal(0, globals.GetBlueMana());
		Assert.False(player.GetDead());
	}

	[Fact]
	public void ManaPickupAddsValueBonusAndBoostAndTheMagnetPullsOneInRange()
	{
		Player player = ToGame(false);
		TerrainScript track = Find<TerrainScript>("World");
		WaitFor(() => Obstacles(track).Count == 2, 5);
		Transform first = Obstacles(track)[0].transform.FindChild("Mana");
		Transform second = Obstacles(track)[1].transform.FindChild("Mana");
		// The runner steers into the first pickup's lane and is checked 5 units past it.
		SteerTo(player, first.position.x);
		WaitFor(() => player.transform.position.z > first.position.z + 5, 10);
		Assert.Equal(1, player.GetMana());
		// One pickup adds 1 mana, about 50 points above distance and 1.65 turbo, and a second
		// pickup doubles the turbo to 3.3.
		Assert.InRange(player.GetScore() - player.transform.position.z, 49f, 51f);
		Assert.Equal(1.65f, player.GetTurboBoost(), 3);
		// The next pickup is a lane away, out of reach but within the magnet's 10 units.
		Assert.InRange(Math.Abs(second.position.x - player.transform.position.x), 2f, 9f);
		Globals().SetBlueMana(1);
		Run("press Alpha2");
		// The z is captured before the magnet pulls the pickup toward the runner, which would move
		// it.
		float secondZ = second.position.z;
		WaitFor(() => player.transform.position.z > secondZ + 5, 10);
		Assert.Equal(2, player.GetMana());
		Assert.Equal(3.3f, player.GetTurboBoost(), 3);
	}

	[Fact]
	public void HudShowsScoreManaCountsAndMeterAndBlinksANewHighscore()
	{
		Player player = ToGame(false);
		Global globals = Globals();
		globals.SetRedMana(3);
		globals.SetBlueMana(2);
		globals.SetWhiteMana(5);
		globals.SetBestScore(100);
		Run("wait 0.1");
		// Labels are the score, "0", then the red, blue and white counts, in that order.
		Assert.Equal(new string[] { player.GetScore().ToString(), "0", "3", "2", "5" }, Labels().ToArray());
		Run("press Alpha1", "wait 1");
		Assert.Equal(243f, Field<float>(Find<GameGUI>("World"), "turboFillValue"), 1);
		Assert.DoesNotContain("NEW HIGHSCORE!", Labels());
		// The banner appears within 4 seconds once the score passes the seeded best of 100, plays
		// highscoreClip, and is gone 3.5 seconds later.
		WaitFor(() => Labels().Contains("NEW HIGHSCORE!"), 4);
		Assert.True(player.GetScore() > 100);
		Assert.Contains(Engine.GetSounds(), sound => sound.Key == "highscoreClip");
		Run("wait 3.5");
		Assert.DoesNotContain("NEW HIGHSCORE!", Labels());
	}

	[Fact]
	public void PPausesAndResumesAndOSetsTheResolution()
	{
		Player player = ToGame(false);
		Run("press P");
		// P sets timeScale to 0 and the runner does not move through a one-second wait; a second P
		// restores 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Pause", Labels());
		float z = player.transform.position.z;
		Run("wait 1");
		Assert.Equal(z, player.transform.position.z);
		Run("press P", "wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("Pause", Labels());
		Assert.True(player.transform.position.z > z + 10);
		Run("press O");
		// O sets the screen to 1376 by 768.
		Assert.Equal(new int[] { 1376, 768 }, new int[] { Screen.width, Screen.height });
	}

	[Fact]
	public void GameOverBanksManaKeepsTheBestScoreAndRestartsOrGoesToTheMenu()
	{
		Player player = ToGame(false);
		TerrainScript track = Find<TerrainScript>("World");
		WaitFor(() => Obstacles(track).Count == 1, 5);
		Transform mana = Obstacles(track)[0].transform.FindChild("Mana");
		// The runner collects one pickup, then steers back to the centre lane to crash.
		SteerTo(player, mana.position.x);
		WaitFor(() => player.GetMana() == 1, 10);
		SteerTo(player, 0);
		WaitFor(player.GetDead, 20);
		int score = player.GetScore();
		Run("wait 2.2");
		// 2.2 seconds after death the screen shows the score, Restart, Menu and the highscore
		// line. The run's mana is banked into the globals, the best score is kept, and three
		// HighScore submits with the score reach the page.
		Assert.Equal(new string[] { score.ToString(), "Restart", "Menu", "NEW HIGHSCORE" }, Labels().ToArray());
		Assert.Equal(1, Globals().GetMana());
		Assert.Equal(score, Globals().GetBestScore());
		Assert.Equal(3, Engine.GetPage().FindAll(call => call == "kongregate.stats.submit(HighScore, " + score + ")").Count);
		// Paused on the score screen, the next run still starts unpaused.
		Run("press P", "click 400 247", "wait 0.1");
		Assert.Equal("GameScene", Engine.GetScene());
		Assert.Equal(1f, Time.timeScale);
		player = Find<Player>("Player");
		Assert.False(player.GetDead());
		WaitFor(player.GetDead, 30);
		Run("wait 2.2", "click 560 247", "wait 0.1");
		Assert.Equal("Menu", Engine.GetScene());
	}

	[Fact]
	public void ItemsNeedACountAndInvincibilityOutlastsAnObstacle()
	{
		Player player = ToGame(false);
		// With zero counts the item keys do nothing, and the counts stay at 0.
		Run("press Alpha1", "press Alpha2", "press Alpha3");
		Assert.Equal(0f, player.GetTurboBoost());
		Assert.False(player.GetMagnetic());
		Assert.Equal(new int[] { 0, 0, 0 }, new int[] { Globals().GetRedMana(), Globals().GetBlueMana(), Globals().GetWhiteMana() });
		// Without the item this runner ends on the stone at z 250.
		Globals().SetWhiteMana(1);
		Run("press Alpha3");
		// Passing z 260 alive shows the item outlasts the stone at 250, and the runner still dies
		// later.
		WaitFor(() => player.transform.position.z > 260, 10);
		Assert.False(player.GetDead());
		WaitFor(player.GetDead, 60);
	}

	[Fact]
	public void ObstacleTiersManaValuesAndGatesFollowTheDistanceBands()
	{
		Player player = ToGame(false);
		TerrainScript track = Find<TerrainScript>("World");
		List<GameObject> pool = Field<List<GameObject>>(track, "obstaclePool");
		// An obstacle that appears with the runner below bands[b] belongs to band b. Its template
		// index must be at most highest[b], and the highest index seen in that band must reach
		// topTier[b]; e.g. one appearing at z 1800 is in band 1 and may use templates 0 to 12.
		float[] bands = { 1000, 2500, 5000, 7500, 10000 };
		int[] highest = { 9, 12, 14, 18, 21 };
		int[] topTier = { 7, 10, 13, 15, 19 };
		int[] topSeen = new int[5];
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<KeyValuePair<GameObject, float>> spawned = new List<KeyValuePair<GameObject, float>>();
		List<float> gateChanges = new List<float>();
		float gatePosition = 3000;
		Globals().SetWhiteMana(100);
		for (int i = 0; player.transform.position.z < 9500; i++)
		{
			Run(i % 18 == 0 ? "press Alpha3" : "wait 0.5");
			float z = player.transform.position.z;
			// Each change of gatePosition records the runner's z, and there must be exactly three,
			// each within 320 units after 3000, 6000 and 9000.
			if (Field<float>(track, "gatePosition") != gatePosition)
			{
				gatePosition = Field<float>(track, "gatePosition");
				gateChanges.Add(z);
			}
			// Each obstacle is checked a step after it comes, once its pickup has started.
			foreach (KeyValuePair<GameObject, float> pair in spawned)
			{
				float at = pair.Value;
				int band = Array.FindIndex(bands, limit => at < limit);
				int index = pool.FindIndex(template => template.name == pair.Key.name);
				Assert.InRange(index, 0, highest[band]);
				topSeen[band] = Math.Max(topSeen[band], index);
				// Pickup values are 1 below 1000, 1 or 2 below 8000, and up to 3 from there.
				Assert.InRange(Field<int>(pair.Key.transform.FindChild("Mana").GetComponent<Mana>(), "manaValue"), 1, at < 1000 ? 1 : at < 8000 ? 2 : 3);
			}
			spawned.Clear();
			foreach (GameObject obstacle in Obstacles(track))
			{
				// Only an obstacle's first appearance counts. Gates are left out, and so are
				// obstacles appearing within 20 units of a band limit, whose band is unclear.
				if (seen.Add(obstacle) && obstacle.name != "obstacle14" && !Array.Exists(bands, limit => Math.Abs(z - limit) < 20))
				{
					spawned.Add(new KeyValuePair<GameObject, float>(obstacle, z));
				}
			}
		}
		for (int band = 0; band < 5; band++)
		{
			Assert.InRange(topSeen[band], topTier[band], highest[band]);
		}
		Assert.Equal(3, gateChanges.Count);
		for (int i = 0; i < 3; i++)
		{
			Assert.InRange(gateChanges[i], 3000 * (i + 1), 3000 * (i + 1) + 320);
		}
		// Exactly three gates are seen over the run.
		Assert.Equal(3, new List<GameObject>(seen).FindAll(obstacle => obstacle.name == "obstacle14").Count);
	}
}
