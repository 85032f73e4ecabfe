/*
 * Drives the Editor scene and checks the scene graph, the static fields and the files that result.
 * Each test calls Start first. Press then clicks GUI buttons found by their label, and Run sends
 * mouse, key, scroll, type and wait commands. At turns world points into screen points through the
 * current camera. The chosen tool and brush persist between calls, so the order of the steps is
 * the scenario itself.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The editor's jobs (E1-E9), through the Editor scene with mouse, key and GUI input.
public class EditorTests : Fixture
{
	static string Text(string name) { return Find(name).GetComponent<GUIText>().text; }
	/// <summary>
	/// Null when the cursor has no sprite, so the assertion reports the mismatch instead of the
	/// lookup throwing.
	/// </summary>
	static string CursorSprite() { return Find("Cursor").GetComponent<SpriteRenderer>().sprite?.name; }

	[Fact]
	public void BrushPaintsTilesOnTheGridAndRefusesTakenCells()
	{
		Start("Editor");
		Press("Brush Wall");
		// The drag paints one tile every 0.64 units, giving x 0, 0.64 and 1.28. The click at (0.1,
		// 0.1) falls in the already taken cell at (0, 0), so it adds no fourth tile.
		Run("drag " + At(0, 0) + " " + At(1.28f, 0), "click " + At(0.1f, 0.1f));
		Assert.Equal(new[] { 0f, 0.64f, 1.28f }, Parent("StaticLevel").Cast<Transform>().Select(t => t.position.x).ToArray());
		Assert.All(Parent("StaticLevel").Cast<Transform>(), t => Assert.NotNull(t.GetComponent<EditorObject>()));
		Run("mouse " + At(0, 0));
		Assert.Equal("CursorTaken", CursorSprite());
		Run("mouse " + At(0, 1.28f));
		Assert.Equal("CursorFree", CursorSprite());
		Press("Brush Water");
		// Water at (0, 0) lands on a wall and adds nothing. Water at (0, -0.64) adds the fourth
		// piece. Acid on that water cell adds nothing, and the last wall click adds the fifth
		// piece, as the name list below expects.
		Run("click " + At(0, 0), "click " + At(0, -0.64f));
		Press("Brush Acid");
		Run("click " + At(0, -0.64f));
		Press("Brush Wall");
		Run("click " + At(0, -0.64f));
		// Drops the last two characters, so a name such as Wall_1 compares as Wall.
		string[] names = Names("StaticLevel").Select(n => n.Substring(0, n.Length - 2)).ToArray();
		Assert.Equal(new[] { "Wall", "Wall", "Wall", "Water", "Wall" }, names);
	}

	[Fact]
	public void FloorGetsRandomDecorationsOnlyWhileTheGeneratorIsOn()
	{
		Start("Editor");
		Press("Brush Floor_1");
		Run("drag " + At(-6, 0) + " " + At(6, 0));
		Assert.Contains(Names("Decorations"), n => n != "Dec_floor03");
		// Key A turns the generator off; after that the floor may still get Dec_floor03 but
		// nothing else.
		Run("key A");
		Assert.Equal("Decorations Generator: Off", Text("GenerateDecorationsText"));
		Press("Clear");
		Run("drag " + At(-6, 0) + " " + At(6, 0));
		// Assert.All passes on an empty list, so this first proves that the drag painted.
		Assert.True(Names("StaticLevel").Length > 5);
		Assert.All(Names("Decorations"), n => Assert.Equal("Dec_floor03", n));
	}

	[Fact]
	public void BrushesPutTheNamedPrefabOrLinkedSystemAtTheClick()
	{
		Start("Editor");
		Press("Arrow");
		// Each entry holds the button prefix, the prefab name and the parent that the piece must
		// appear under.
		foreach (string[] b in new[] { new[] { "ObstacleBrush", "Saw", "Obstacles" }, new[] { "EnvironmentBrush", "HookCrate", "Environment" },
			new[] { "DecorationBrush", "Dec_env02", "Decorations" }, new[] { "SpecialItemBrush", "FinishDoor", "SpecialItems" } })
		{
			Press(b[0] + " " + b[1]);
			Run("click " + At(1, 2));
			Transform t = Parent(b[2]).GetChild(0);
			Assert.Equal(b[1], t.name);
			Assert.Equal(new Vector3(1, 2, 0), t.position);
			Assert.NotNull(t.GetComponent<EditorObject>());
		}
		Press("Arrow");
		foreach (string system in new[] { "LeverBridge", "LeverBridgeA", "PlatformHook", "Carpet", "SPlatform", "RopeCage" })
		{
			Press("TriggerBrush " + system);
			Run("click " + At(-2, 2));
			// Systems pile up under Triggers, so the one just placed is the last child. Its parts,
			// except Rope, point back to it through EditorTriggerObject.Parent.
			Transform t = Parent("Triggers").Cast<Transform>().Last();
			Assert.Equal(system, t.name);
			Assert.NotNull(t.GetComponent<LineRenderer>());
			Assert.All(t.Cast<Transform>().Where(p => p.name != "Rope"), p => Assert.Same(t.gameObject, p.GetComponent<EditorTriggerObject>().Parent));
		}
	}

	[Fact]
	public void ToolsActOnTheClickedPieceOrLinkedPart()
	{
		Start("Editor");
		Press("Arrow");
		Press("ObstacleBrush Saw");
		Run("click " + At(0, 2));
		Press("EnvironmentBrush HookCrate");
		Run("click " + At(3, 2));
		Press("Arrow");
		Press("TriggerBrush Carpet");
		Run("click " + At(-4, -2));
		Transform saw = Parent("Obstacles").GetChild(0), crate = Parent("Environment").GetChild(0);
		Transform carpet = Parent("Triggers").GetChild(0).FindChild("Carpet");
		// Key M picks the move tool. The first drag moves the crate and the second moves the
		// carpet part. The third drag starts at (-1, -1), where the Destination part has to be for
		// its check to hold.
		Run("key M", "drag " + At(3, 2) + " " + At(4, 3), "drag " + At(-4, -2) + " " + At(-3, -1), "drag " + At(-1, -1) + " " + At(-1, 0));
		Assert.Equal(new Vector2(4, 3).ToString(), ((Vector2)crate.position).ToString());
		Assert.Equal(new Vector2(-3, -1).ToString(), ((Vector2)carpet.position).ToString());
		Assert.Equal(new Vector2(-1, 0).ToString(), ((Vector2)carpet.parent.FindChild("Destination").position).ToString());
		Run("key R", "drag " + At(4, 3) + " " + At(4.5f, 3));
		// Key R rotates; a half-unit sideways drag must leave the crate at 40 degrees, to one
		// decimal place.
		Assert.Equal(40, crate.eulerAngles.z, 1);
		Run("key Q", "click " + At(0, 2));
		Assert.Equal(-1, saw.localScale.x);
		// Key D deletes. One click on a carpet part removes the whole system, so Triggers ends up
		// empty.
		Run("key D", "click " + At(0, 2), "click " + At(-3, -1));
		Assert.Empty(Names("Obstacles"));
		Assert.Empty(Names("Triggers"));
	}

	[Fact]
	public void UndoPutsTheLevelBackAsItWasBeforeTheLastEdit()
	{
		Start("Editor");
		Press("Brush Wall");
		Run("click " + At(0, 0), "click " + At(0.64f, 0), "key D", "click " + At(0, 0));
		Assert.Single(Names("StaticLevel"));
		// The first undo brings the deleted wall back in its old place and child order; the second
		// undo leaves one wall again.
		Run("key Z");
		Assert.Equal(new[] { 0f, 0.64f }, Parent("StaticLevel").Cast<Transform>().Select(t => t.position.x).ToArray());
		Run("key Z");
		Assert.Single(Names("StaticLevel"));
	}

	[Fact]
	public void UndoTakesOneSnapshotAnEditAndPutsLinkedPartsBackWhereTheyStood()
	{
		Start("Editor");
		Press("Brush Wall");
		Run("click " + At(0, 0), "click " + At(1.28f, 0));
		Press("TriggerBrush LeverBridge");
		// The lever starts at (-4.5, 1). Undoing the move puts it back there without touching the
		// two walls.
		Run("click " + At(-3, 1), "key M", "drag " + At(-4.5f, 1) + " " + At(-4.5f, 2), "key Z");
		Assert.Equal(new Vector3(-4.5f, 1, 0), Find("Lever").transform.position);
		Assert.Equal(2, Names("StaticLevel").Length);
		Run("drag " + At(-4.5f, 1) + " " + At(-4.5f, 2));
		Press("Brush Wall");
		// Undoing the third wall must not reset the lever, which was moved before that edit.
		Run("click " + At(2.56f, 0), "key Z", "wait 0.1");
		Assert.Equal("(-4.5, 2)", ((Vector2)Find("Lever").transform.position).ToString());
		// Deletes the wall at 1.28 and rotates the one at (0, 0). One undo clears the rotation,
		// and the next undo brings the deleted wall back.
		Run("key D", "click " + At(1.28f, 0), "key R", "click " + At(0, 0), "key Z");
		Assert.Equal(0, Parent("StaticLevel").GetChild(0).eulerAngles.z);
		Run("key Z");
		Assert.Equal(2, Names("StaticLevel").Length);
	}

	[Fact]
	public void SaveDialogWritesTheNamedLevelAndRefusesAnEmptyName()
	{
		Start("Editor");
		Press("Brush Wall");
		Run("click " + At(1.28f, 0));
		// The second press, made with no name typed, must write no file called .lvl and must leave
		// the dialog open.
		Press("Save");
		Press("Save");
		Assert.False(Directory.Exists(Levels) && File.Exists(Path.Combine(Levels, ".lvl")));
		Assert.Contains("Box \"Save\"", Run("show"));
		Run("type demo");
		Press("Save");
		// The file starts with the background line, then has one line per piece: tag and name,
		// then x,y, angle and x scale, joined by |.
		Assert.Equal(new[] { "[Back]0", "[S]" + Names("StaticLevel")[0] + "|1.28,0|0|1" }, File.ReadAllLines(Path.Combine(Levels, "demo.lvl")));
		Assert.Equal(string.Empty, EditorController.ToolSelected);
		Assert.DoesNotContain("Box \"Save\"", Run("show"));
	}

	[Fact]
	public void AutosaveWritesAMinuteAfterTheEditorStartsOnANewMachine()
	{
		Start("Editor");
		Assert.Equal("temp.lvl", Text("LevelName"));
		// Nothing is written at 59.5 seconds; one second later exactly one file sits in Autosave.
		Run("wait 59.5");
		Assert.False(Directory.Exists(Path.Combine(Levels, "Autosave")) && Directory.GetFiles(Path.Combine(Levels, "Autosave")).Any());
		Run("wait 1");
		Assert.Matches("autosave_[A-Z][a-z]{2}_\\d+-\\d\\d_\\d\\d\\.lvl", Path.GetFileName(Directory.GetFiles(Path.Combine(Levels, "Autosave")).Single()));
	}

	[Fact]
	public void LoadDialogListsTheLevelsAndRebuildsTheOneClicked()
	{
		Directory.CreateDirectory(Levels);
		// After the colon the trigger line gives part positions in child order: Carpet at (1, 1)
		// and Destination at (4, 2).
		File.WriteAllLines(Path.Combine(Levels, "first.lvl"), new[] { "[Back]2", "[S]Wall_1|1.28,0|90|1", "[T]Carpet|0,0|0|1:1,1|4,2" });
		Start("Editor");
		Press("Load");
		Press("first.lvl");
		Assert.Equal("first.lvl", Text("LevelName"));
		Assert.NotNull(Find("Background"));
		Transform wall = Parent("StaticLevel").GetChild(0), carpet = Parent("Triggers").GetChild(0);
		Assert.Equal(new Vector3(1.28f, 0, 0), wall.position);
		Assert.Equal(90, wall.eulerAngles.z, 3);
		Assert.NotNull(wall.GetComponent<EditorObject>());
		Assert.Equal(new Vector3(1, 1, 0), carpet.FindChild("Carpet").position);
		Assert.Equal(new Vector3(4, 2, 0), carpet.FindChild("Destination").position);
		Assert.NotNull(carpet.FindChild("Carpet").GetComponent<EditorTriggerObject>());
	}

	[Fact]
	public void BackgroundChangeKeepsTheLevelClearEmptiesItAndTheStartMarkerMoves()
	{
		Start("Editor");
		Press("Brush Wall");
		Run("click " + At(0, 0));
		Press("BackChange 2");
		Run("wait 0.1");
		Assert.Equal(2, LevelController.BackgroundId);
		Assert.Single(Names("StaticLevel"));
		Press("Clear");
		Assert.Empty(Names("StaticLevel"));
		Press("StartPos");
		Run("click " + At(2, 1));
		Assert.Equal(new Vector3(2, 1, 0), Parent("StartPosition").position);
		Assert.Equal(new Vector3(2, 1, 0), EditorController.StartPos);
		Press("StartPosRevert");
		Assert.Equal(Vector3.zero, EditorController.StartPos);
	}

	[Fact]
	public void WheelZoomsUnlessADialogIsUpRightDragPansAndTheCursorFollowsTheBrush()
	{
		Start("Editor");
		// One wheel step takes the orthographic size from 5 to 4. While the Load dialog is open,
		// the wheel is ignored.
		Run("scroll 1");
		Assert.Equal(4, Camera.main.orthographicSize);
		Press("Load");
		Run("scroll 1");
		Assert.Equal(4, Camera.main.orthographicSize);
		Press("Cancel");
		// A 100-pixel drag with the extra argument 1 pans rather than paints, and leaves the
		// camera at x -5.
		Run("scroll -1", "drag 600 400 700 400 1");
		Assert.Equal(5, Camera.main.orthographicSize);
		Assert.Equal(-5, Camera.main.transform.position.x, 3);
		Press("Arrow");
		Press("ObstacleBrush Saw");
		Run("mouse " + At(-4, 1));
		Assert.Equal("Saw", CursorSprite());
		Assert.Equal(new Vector3(-4, 1, 0), Find("Cursor").transform.position);
	}

	[Fact]
	public void ToolbarPicksToolAndBrushAndTheArrowSwapsPanels()
	{
		Start("Editor");
		Press("Brush Water");
		Assert.Equal("Brush (Water)", Text("ToolText"));
		Press("Eraser");
		Assert.Equal("Eraser ()", Text("ToolText"));
		Press("Arrow");
		Assert.Null(Find("Toolbar1"));
		Press("Arrow");
		Assert.Null(Find("Toolbar2"));
		Assert.Equal(Vector3.one, GuiScaleFactor.GuiMatrix.scale);
	}
}
