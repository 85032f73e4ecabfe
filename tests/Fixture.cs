using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a scene of the example with HOME in a new temporary folder.
public abstract class Fixture
{
	protected readonly string Home = Path.Combine(Path.GetTempPath(), "king-" + Guid.NewGuid().ToString("N"));
	protected string Levels { get { return Path.Combine(Home, "Documents", "KingLevels"); } }

	protected Fixture()
	{
		Directory.CreateDirectory(Path.Combine(Home, "Documents"));
		System.Environment.SetEnvironmentVariable("HOME", Home);
		System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
		Time.timeScale = 1;
		EditorController.StartPos = Vector3.zero;
		EditorController.LoadedLevelName = null;
		EditorController.BackgroundId = 0;
	}

	protected void Start(string scene) { Example.Start(scene); }
	protected string Run(params string[] commands) { return string.Concat(commands.Select(Example.Run)); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static Transform Parent(string name) { return GameObject.Find(name).transform; }
	protected static string[] Names(string parent) { return Parent(parent).Cast<Transform>().Select(t => t.name).ToArray(); }

	// Clicks the GUI button with this label, at the point that show gives for it.
	protected void Press(string label)
	{
		Match m = Regex.Match(Run("show"), "Button \"" + Regex.Escape(label) + "\" at (\\d+) (\\d+)");
		Assert.True(m.Success, "no button " + label);
		Run("click " + m.Groups[1].Value + " " + m.Groups[2].Value);
	}

	// The screen point of a world point, through the main camera.
	protected static string At(float x, float y)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(new Vector3(x, y, 0));
		return (v.x * Screen.width).ToString("0") + " " + (v.y * Screen.height).ToString("0");
	}

	// Writes temp.lvl and opens test play on it.
	protected void Play(params string[] lines)
	{
		Directory.CreateDirectory(Levels);
		File.WriteAllLines(Path.Combine(Levels, "temp.lvl"), new[] { "[Back]1" }.Concat(lines));
		Start("EditorPlay");
	}
}
