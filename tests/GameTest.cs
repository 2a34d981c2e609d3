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
		ToMenu();
		Globals().SetShowTutorial(tutorial);
		Run("click 480 375", "wait 1.1");
		Assert.Equal("GameScene", Engine.GetScene());
		return Find<Player>("Player");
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
