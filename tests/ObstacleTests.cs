/*
 * Checks the gate and gravestone obstacles by driving the tutorial or the full game with `Run`,
 * `WaitFor` and the walking helpers, then reading transforms, particle systems and played sounds
 * from the scene. The gate test times the closing and closed sounds from the moment the squeak
 * starts. The gravestone tests watch a sunken stone rise with its dust and a moving stone slide
 * sideways. Each assert reads the scene at one moment, so the order of waits and checks matters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The gate and the gravestones.
public class ObstacleTests : GameTest
{
	/// <summary>
	/// Euler y is reported in 0..360, so a fence just past closed reads near 360; this gives the
	/// distance from 0 either way, e.g. 359.7 gives 0.3 and 0.4 gives 0.4.
	/// </summary>
	private static float Open(float angle)
	{
		return Math.Min(angle, 360 - angle);
	}

	[Fact]
	public void GateClosesToItsLimitsWithStaggeredSounds()
	{
		TerrainScript track = StartTutorial();
		WalkTutorial(track, 12);
		Transform gate = Obstacles(track)[0].transform;
		Transform left = gate.FindChild("Tomb04_e/Fence_L");
		Transform right = gate.FindChild("Tomb04_e/Fence_R");
		Assert.Equal(289f, left.localRotation.eulerAngles.y, 1);
		Assert.Equal(71f, right.localRotation.eulerAngles.y, 1);
		WaitFor(() => SoundTime("squeakSound") > 0, 10);
		// The closing and closed sounds are measured from this squeak time, 0.7 and 2.6 seconds
		// later.
		float start = SoundTime("squeakSound");
		Assert.True(Vector3.Distance(gate.position, Find<Player>("Player").transform.position) < 46.6f);
		Run("wait 3.5");
		Assert.Equal(start + 0.7f, SoundTime("closingSound"), 1);
		Assert.Equal(start + 2.6f, SoundTime("closedSound"), 1);
		// After 3.5 seconds both fences are within 0.6 degrees of shut, and one second later they
		// must still be there.
		Assert.InRange(Open(left.localRotation.eulerAngles.y), 0f, 0.6f);
		Assert.InRange(Open(right.localRotation.eulerAngles.y), 0f, 0.6f);
		Run("wait 1");
		Assert.InRange(Open(left.localRotation.eulerAngles.y), 0f, 0.6f);
		Assert.InRange(Open(right.localRotation.eulerAngles.y), 0f, 0.6f);
	}

	[Fact]
	public void HiddenFenceStopsTheGateSounds()
	{
		TerrainScript track = StartTutorial();
		WalkTutorial(track, 12);
		// With the left fence hidden the squeak still starts, but the closing and closed sounds
		// must never play.
		Obstacles(track)[0].transform.FindChild("Tomb04_e/Fence_L").renderer.enabled = false;
		WaitFor(() => SoundTime("squeakSound") > 0, 10);
		Run("wait 3");
		Assert.DoesNotContain(Engine.GetSounds(), sound => sound.Key == "closingSound" || sound.Key == "closedSound");
	}

	[Fact]
	public void GravestoneRisesWithItsDustOnceAsTheRunnerComesNear()
	{
		TerrainScript track = StartTutorial();
		WalkTutorial(track, 4);
		Run("wait 0.1");
		Transform stone = Obstacles(track)[0].transform.FindChild("Stone");
		ParticleSystem dust = stone.FindChild("Dust").GetComponent<ParticleSystem>();
		// The stone starts sunk at -1.9 with its dust stopped; the rise must begin within 18.2
		// units of the runner, with dust at ground level.
		Assert.Equal(-1.9f, stone.position.y, 3);
		Assert.False(dust.isPlaying);
		WaitFor(() => stone.position.y > -1.9f, 15);
		Assert.True(Vector3.Distance(stone.position, Find<Player>("Player").transform.position) <= 18.2f);
		Assert.True(dust.isPlaying);
		Assert.Equal(0f, dust.transform.position.y);
		Run("wait 0.5");
		Assert.InRange(stone.position.y, -0.1f, 0.03f);
		Assert.False(dust.isPlaying);
		Run("wait 0.5");
		// Single proves the stones sound played exactly once for the whole rise.
		Assert.Single(Engine.GetSounds(), sound => sound.Key == "stones");
	}

	[Fact]
	public void MovingGravestoneShowsItsGhostAndSlidesAsideWhenTheRunnerIsClose()
	{
		Player player = ToGame(false);
		TerrainScript track = Find<TerrainScript>("World");
		List<GravestoneMove> passed = new List<GravestoneMove>();
		int slid = 0;
		// Each Alpha3 press spends one white mana; pressing on every 18th step keeps the runner
		// going through the 140 steps.
		Globals().SetWhiteMana(10);
		for (int i = 0; i < 140; i++)
		{
			Run(i % 18 == 0 ? "press Alpha3" : "wait 0.5");
			foreach (GameObject obstacle in Obstacles(track))
			{
				GravestoneMove stone = obstacle.transform.FindChild("Stone").GetComponent<GravestoneMove>();
				// Stones without GravestoneMove are skipped, and each moving stone is checked
				// once, only after it is 5 units behind the runner.
				if (stone == null || passed.Contains(stone) || stone.transform.position.z > player.transform.position.z - 5)
				{
					continue;
				}
				passed.Add(stone);
				// Each stone shows a ghost: blue slides left, red right.
				float offset = stone.transform.position.x - Field<float>(stone, "startPosX");
				bool blue = stone.transform.FindChild("BlueGhost").GetComponent<ParticleSystem>().isPlaying;
				bool red = stone.transform.FindChild("RedGhost").GetComponent<ParticleSystem>().isPlaying;
				Assert.True(blue || red);
				// If both ghosts play, the blue one decides the expected direction.
				Assert.Equal(blue ? -2.75f : 2.75f, offset, 3);
				slid++;
			}
		}
		// At least one moving stone must be checked, so the loop cannot pass without checking
		// anything.
		Assert.True(slid > 0);
	}
}
