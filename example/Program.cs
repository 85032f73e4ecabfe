using System;
using System.Globalization;
using UnityEngine;

// The start: loads a scene, then runs one command a line from standard input.
public static class Example
{
	public static void Start(string scene)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Prefabs.Register();
		Scenes.Register();
		Host.LoadScene(scene);
		Host.Frames(1);
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Click(int button)
	{
		Host.SetButton(button, true);
		Host.Frames(1);
		Host.SetButton(button, false);
		Host.Frames(1);
	}

	// Runs one command; returns what it prints.
	public static string Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return string.Empty;
		int button = w.Length > 1 && (w[0] == "down" || w[0] == "up") ? int.Parse(w[1]) : w.Length > 5 ? int.Parse(w[5]) : 0;
		switch (w[0])
		{
			case "mouse": Host.MoveMouse(F(w[1]), F(w[2])); break;
			case "down": Host.SetButton(button, true); break;
			case "up": Host.SetButton(button, false); break;
			case "click":
				Host.MoveMouse(F(w[1]), F(w[2]));
				Host.Frames(1);
				Click(0);
				return string.Empty;
			case "drag":
				Host.MoveMouse(F(w[1]), F(w[2]));
				Host.Frames(1);
				Host.SetButton(button, true);
				Host.Frames(1);
				for (int i = 1; i <= 10; i++)
				{
					Host.MoveMouse(F(w[1]) + (F(w[3]) - F(w[1])) * i / 10, F(w[2]) + (F(w[4]) - F(w[2])) * i / 10);
					Host.Frames(1);
				}
				Host.SetButton(button, false);
				break;
			case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
			case "scroll": Host.Scroll(F(w[1])); break;
			case "type": Host.Type(line.Trim().Substring(5)); break;
			case "wait": Host.Wait(F(w[1])); return string.Empty;
			case "show": return Host.Show();
			default: return "unknown command: " + w[0] + "\n";
		}
		Host.Frames(1);
		return string.Empty;
	}

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Editor");
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Run(line));
	}
}
