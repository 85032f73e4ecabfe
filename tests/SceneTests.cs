/*
 * Starts the shipped scenes and checks what their loaders and builders produce. Positions are read
 * back from the scene graph and from the show listing. The last test saves settings through
 * GameController and checks that a scene start reads them back.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The campaign level, both survival modes and the saved settings (P7-P10).
public class SceneTests : Fixture
{
	[Fact]
	public void TheLevelSceneBuildsTheShippedLevelWhichTheBellowsTapWins()
	{
		Start("Level");
		Assert.Equal(2, LevelController.BackgroundId);
		Assert.Equal(new[] { "Floor_1", "Floor_1", "Floor_1a", "Floor_1", "Floor_1", "Wall_1" }, Names("StaticLevel"));
		Assert.Equal(new[] { "Bellows", "Fire", "FinishDoor" }, Names("Obstacles"));
		Assert.Null(Parent("Decorations").GetChild(0).GetComponent<BoxCollider2D>());
		Assert.NotNull(GameObject.Find("Background"));
		Run("wait 3");
		// Left alone, the king dies within three seconds. Clicking 560 440 in a fresh start lets
		// him win within six.
		Assert.NotNull(Find("Died(Clone)"));
		Start("Level");
		Run("click 560 440", "wait 6");
		Assert.NotNull(Find("Win(Clone)"));
		// A comma decimal separator reads the shipped level the same.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Find("LevelLoader").GetComponent<LevelLoader>().LoadLevel();
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// A single build holds six tiles, so index 7 lies among the reloaded tiles. Its x must
		// read 0.64 even under the comma culture.
		Assert.Equal(0.64f, Parent("StaticLevel").GetChild(7).position.x);
	}

	// The builder is random: fifty builds, so that a column left empty is caught.
	[Fact]
	public void SurvivalBuildsOneHundredColumnsOfFiveCellsTheFirstTenFlat()
	{
		for (int build = 0; build < 50; build++)
		{
			Start("Survival");
			Assert.Equal(6, LevelController.BackgroundId);
			Transform[] tiles = Parent("StaticLevel").Cast<Transform>().ToArray();
			// Every x from 0 to 99 has at least one tile, and every tile lies between y -3 and 1.
			Assert.Equal(Enumerable.Range(0, 100).Select(x => (float)x), tiles.Select(t => t.position.x).Distinct());
			Assert.All(tiles, t => Assert.InRange(t.position.y, -3, 1));
			Transform[] start = tiles.Where(t => t.position.x < 10).ToArray();
			// The first ten columns hold exactly one floor tile each, at y -3.
			Assert.Equal(10, start.Length);
			Assert.All(start, t => { Assert.Equal(-3, t.position.y); Assert.StartsWith("Floor_1", t.name); });
		}
	}

	[Fact]
	public void SurvivalModeChainsRandomPartsAheadOfTheKing()
	{
		Start("SurvivalMode");
		Assert.Equal(1, LevelController.BackgroundId);
		Run("wait 3");
		// Parts start every 9 units, and a fourth appears at 27 three seconds later. Each part has
		// either a Wall_1 or an unresolved RandomElement, three in all.
		Assert.Equal(new[] { "0", "9", "18" }, Roots("Part\\d"));
		Assert.Equal(new[] { "6", "15", "24" }, Roots("Floor_c"));
		Assert.All(Roots("Wall_1"), x => Assert.Contains(x, new[] { "4", "13", "22" }));
		Assert.Equal(3, Roots("Wall_1").Length + Regex.Matches(Run("show"), "^  RandomElement ", RegexOptions.Multiline).Count);
		Run("wait 3");
		Assert.Equal(new[] { "0", "9", "18", "27" }, Roots("Part\\d"));
	}

	// The x of each scene root whose name starts so, as show prints them.
	string[] Roots(string name)
	{
		// Captures the x from lines of show that start with the name followed by (Clone).
		return Regex.Matches(Run("show"), "^" + name + "\\(Clone\\) \\(([-\\d.]+),", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
	}

	[Fact]
	public void SettingsAndProgressAreReadBackAfterARestart()
	{
		Start("EditorPlay");
		Assert.Equal(1, GameController.OptSound);
		Assert.Equal(0, GameController.S3LevelsCompleted);
		GameController.OptSound = 0;
		GameController.S3LevelsCompleted = 4;
		GameController.SaveAllData();
		// The values are overwritten after saving, so the checks below prove they come from the
		// saved data.
		GameController.OptSound = 7;
		GameController.S3LevelsCompleted = 7;
		Start("Level");
		Assert.Equal(0, GameController.OptSound);
		Assert.Equal(4, GameController.S3LevelsCompleted);
	}
}
