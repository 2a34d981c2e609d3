using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host on a cleared stand-in and plays through typed commands.
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
		Host.Start();
	}

	// A script error is logged by the stand-in and would pass unseen.
	public void Dispose()
	{
		Assert.Empty(Engine.GetErrors());
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Assert.True(Host.Run(line), line);
		}
	}

	protected static List<string> Labels()
	{
		List<string> texts = new List<string>();
		foreach (KeyValuePair<string, Color> label in Engine.GetLabels())
		{
			if (label.Value.a > 0)
			{
				texts.Add(label.Key);
			}
		}
		return texts;
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static Global Globals()
	{
		return Find<Global>("Global");
	}

	protected static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	// From the logo past the intro into the menu.
	protected static void ToMenu()
	{
		Run("wait 2.1", "press S");
		Assert.Equal("Menu", Engine.GetScene());
	}

	// From the menu's Play button into a run, the tutorial on or off.
	protected static Player ToGame(bool tutorial)
	{
		if (Engine.GetScene() != "Menu")
		{
			ToMenu();
		}
		Globals().SetShowTutorial(tutorial);
		Run("click 480 375", "wait 1.1");
		Assert.Equal("GameScene", Engine.GetScene());
		return Find<Player>("Player");
	}

	// Runs short waits until the condition holds, at most the given seconds.
	protected static void WaitFor(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition(); t += 0.1f)
		{
			Run("wait 0.1");
		}
		Assert.True(condition());
	}

	// Holds A or D for as many frames as the runner needs to reach that x.
	protected static void SteerTo(Player player, float x)
	{
		float frames = (float)Math.Round(Math.Abs(x - player.transform.position.x) / (player.steerSpeed * Engine.FrameTime));
		if (frames > 0)
		{
			Run("hold " + (x < player.transform.position.x ? "A " : "D ") + (frames * Engine.FrameTime).ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	// A tutorial run in the lane that its obstacles leave free, x -4.
	protected static TerrainScript StartTutorial()
	{
		SteerTo(ToGame(true), -4);
		return Find<TerrainScript>("World");
	}

	// Presses Enter at each message that waits for it, until the tutorial reaches the step.
	protected static void WalkTutorial(TerrainScript track, int step)
	{
		List<int> enterSteps = new List<int> { 1, 2, 5, 6, 9, 10, 13, 14, 15 };
		int current;
		while ((current = Field<int>(track, "tutorialStep")) < step)
		{
			if (enterSteps.Contains(current))
			{
				Run("press Return");
				WaitFor(() => Field<int>(track, "tutorialStep") != current, 2);
			}
			else
			{
				Run("wait 0.1");
			}
		}
	}

	protected static List<GameObject> Obstacles(TerrainScript track)
	{
		return Field<List<GameObject>>(track, "obstacles");
	}

	protected static float SoundTime(string clip)
	{
		return Engine.GetSounds().Find(sound => sound.Key == clip).Value;
	}

	// Runs on with an invincibility item taken every few seconds.
	protected static void RunInvincible(float seconds)
	{
		Globals().SetWhiteMana(Globals().GetWhiteMana() + (int)(seconds / 9) + 1);
		for (float t = 0; t < seconds; t += 9)
		{
			Run("press Alpha3", "wait " + Math.Min(9, seconds - t));
		}
	}
}
