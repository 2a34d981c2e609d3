// The host: it plays the engine's part for the game's scripts on the stand-in engine, and is no
// part of the game. It loads "Logo", then takes commands on standard input, one a line, and after
// each prints the scene's name and the labels drawn in the last frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public const string Usage = "usage: wait S | press KEY | hold KEY S | mouse X Y | click X Y | down | up | send OBJECT METHOD TEXT";
	
	public static void Main()
	{
		Start();
		Console.WriteLine(Describe());
		string line;
		while (!Engine.GetPageGone() && (line = Console.ReadLine()) != null)
		{
			if (!Run(line))
			{
				Console.WriteLine(Usage);
			}
			Console.WriteLine(Describe());
		}
	}
	
	public static void Start()
	{
		Scenes.Register();
		Application.LoadLevel("Logo");
		Engine.Frame();
	}
	
	// Carries out one command; false for a line it does not know.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return false;
		}
		KeyCode key;
		float first;
		float second;
		switch (words[0])
		{
			case "wait":
				if (words.Length != 2 || !ParseNumber(words[1], out first))
				{
					return false;
				}
				Engine.Run(first);
				return true;
			case "press":
			case "hold":
				second = Engine.FrameTime;
				if (words.Length != (words[0] == "press" ? 2 : 3) || !Enum.TryParse(words[1], out key) || (words.Length == 3 && !ParseNumber(words[2], out second)))
				{
					return false;
				}
				Engine.SetKey(key, true);
				Engine.Run(second);
				Engine.SetKey(key, false);
				Engine.Frame();
				return true;
			case "mouse":
			case "click":
				if (words.Length != 3 || !ParseNumber(words[1], out first) || !ParseNumber(words[2], out second))
				{
					return false;
				}
				Engine.SetMousePosition(first, second);
				if (words[0] == "click")
				{
					Engine.SetMouseButton(true);
					Engine.Frame();
					Engine.SetMouseButton(false);
				}
				Engine.Frame();
				return true;
			case "down":
			case "up":
				if (words.Length != 1)
				{
					return false;
				}
				Engine.SetMouseButton(words[0] == "down");
				Engine.Frame();
				return true;
			case "send":
				GameObject target = words.Length == 4 ? GameObject.Find(words[1]) : null;
				if (target == null)
				{
					return false;
				}
				target.SendMessage(words[2], words[3]);
				return true;
		}
		return false;
	}
	
	// The scene's name and the text of the labels drawn with alpha above 0 in the last frame.
	public static string Describe()
	{
		List<string> texts = new List<string>();
		foreach (KeyValuePair<string, Color> label in Engine.GetLabels())
		{
			if (label.Value.a > 0)
			{
				texts.Add(label.Key.Trim().Replace("\n", " "));
			}
		}
		return Engine.GetScene() + ": " + string.Join(" | ", texts);
	}
	
	static bool ParseNumber(string text, out float value)
	{
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}
}
