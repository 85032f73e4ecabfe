/*
 * Round-trips editor levels through LevelSave and LevelLoad, called directly on the camera's
 * components. It compares a text listing of every piece taken before and after the round trip. A
 * second test checks that particles sprayed by a pump are saved but do not come back as editable
 * pieces.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The level file that the editor and test play rest on.
public class LevelFileTests : Fixture
{
	static string Line(Transform t)
	{
		// One row per piece: parent/name, position, z angle to whole degrees, and x scale.
		return t.parent.name + "/" + t.name + " " + t.position + " " + t.eulerAngles.z.ToString("0") + " " + t.localScale.x;
	}

	// The pieces under the six parents, then the parts of the linked systems.
	static string Pieces()
	{
		// Triggers is one of Level's children, so system roots are listed here and their parts are
		// listed again below.
		var pieces = Parent("Level").Cast<Transform>().SelectMany(p => p.Cast<Transform>());
		return string.Join("\n", pieces.Concat(Parent("Triggers").Cast<Transform>().SelectMany(t => t.Cast<Transform>())).Select(Line));
	}

	[Fact]
	public void SaveThenLoadGivesTheSamePiecesBack()
	{
		Start("Editor");
		Press("Brush Wall");
		Run("click " + At(0, 0), "click " + At(1.28f, 0), "key R", "click " + At(1.28f, 0));
		Press("TriggerBrush LeverBridge");
		Run("click " + At(2, 2));
		Press("Arrow");
		Press("ObstacleBrush Saw");
		Run("click " + At(-2, 1), "key Q", "click " + At(-2, 1));
		string before = Pieces();
		Find("Camera").GetComponent<LevelSave>().Save("round");
		Find("Camera").GetComponent<EditorController>().DestroyLevel();
		// Destroyed objects linger until the frame ends, so a short wait runs before the check.
		Run("wait 0.1");
		Assert.Empty(Names("StaticLevel"));
		Find("Camera").GetComponent<LevelLoad>().LoadLevel(Path.Combine(Levels, "round.lvl"));
		Run("wait 0.1");
		Assert.Contains("Wall_", before);
		Assert.Contains("Obstacles/Saw (-2, 1, 0) 0 -1", before);
		Assert.Contains(" (1.28, 0, 0) 270 1", before);
		// Only the system root differs, because the file stores roots at 0,0 and stores part
		// positions as they stood.
		Assert.Equal(before.Replace("LeverBridge (2, 2, 0)", "LeverBridge (0, 0, 0)"), Pieces());
		// A comma decimal separator writes and reads the same file.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Find("Camera").GetComponent<LevelSave>().Save("comma");
		Find("Camera").GetComponent<LevelLoad>().LoadLevel(Path.Combine(Levels, "comma.lvl"));
		Run("wait 0.1");
		// The culture is reset before Pieces runs, so both listings format numbers the same way.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal(File.ReadAllText(Path.Combine(Levels, "round.lvl")), File.ReadAllText(Path.Combine(Levels, "comma.lvl")));
		Assert.Equal(before.Replace("LeverBridge (2, 2, 0)", "LeverBridge (0, 0, 0)"), Pieces());
	}

	[Fact]
	public void ALevelSavedWithASprayingPumpLoadsWithoutItsWaterParticles()
	{
		Start("Editor");
		Press("Arrow");
		Press("ObstacleBrush WaterPump");
		Run("click " + At(0, 0), "wait 1");
		Find("Camera").GetComponent<LevelSave>().Save("pump");
		Assert.Contains("[E]WaterParticle|", File.ReadAllText(Path.Combine(Levels, "pump.lvl")));
		Find("Camera").GetComponent<LevelLoad>().LoadLevel(Path.Combine(Levels, "pump.lvl"));
		Run("wait 0.1");
		Assert.Single(Names("Obstacles"));
		// The single obstacle is the pump; any particles that load again carry no EditorObject.
		Assert.All(Parent("Environment").Cast<Transform>(), t => Assert.Null(t.GetComponent<EditorObject>()));
	}
}
