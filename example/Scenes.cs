using System;
using UnityEngine;
using static Build;

// The scenes: the editor, and the play rig that the four play scenes share.
public static class Scenes
{
	static readonly string[] Tools = { "BackChange 1", "BackChange 2", "Clear", "Save", "Load", "Play", "StartPosRevert", "StartPos", "Eraser", "Move", "Rotate", "Mirror" };
	static readonly string[] Brushes1 = { "Brush Wall", "Brush Floor_1", "Brush Water", "Brush Acid", "TriggerBrush LeverBridge", "TriggerBrush LeverBridgeA", "TriggerBrush PlatformHook", "TriggerBrush Carpet", "TriggerBrush SPlatform", "TriggerBrush RopeCage" };
	static readonly string[] Brushes2 = {
		"ObstacleBrush Saw", "ObstacleBrush BearTrap", "ObstacleBrush Bell", "ObstacleBrush Bellows", "ObstacleBrush Death", "ObstacleBrush Fan",
		"ObstacleBrush Fire", "ObstacleBrush Halberd", "ObstacleBrush Knight", "ObstacleBrush Mill", "ObstacleBrush Pendulum", "ObstacleBrush Spikes",
		"ObstacleBrush Spikes2", "ObstacleBrush Tar", "ObstacleBrush WaterPump", "EnvironmentBrush HookCrate", "EnvironmentBrush Backet",
		"EnvironmentBrush SandBacket", "EnvironmentBrush Swing", "EnvironmentBrush Stack", "EnvironmentBrush Ramp", "EnvironmentBrush Ramp02",
		"EnvironmentBrush Elevator", "EnvironmentBrush RopeCrate", "DecorationBrush Dec_barrel02", "DecorationBrush Dec_char01",
		"DecorationBrush Dec_env02", "DecorationBrush Dec_tree01", "DecorationBrush Dec_torch01", "DecorationBrush Dec_smoke01",
		"SpecialItemBrush FinishDoor" };

	public static void Register()
	{
		Host.RegisterScene("Editor", Editor);
		Host.RegisterScene("EditorPlay", () => Rig());
		Host.RegisterScene("Level", () => { Rig(); Add<LevelLoader>(Obj("LevelLoader"), l => l.LevelName = "Level1"); });
		Host.RegisterScene("Survival", () => { Rig(); Add<SurvivalLevelBuilder>(Obj("SurvivalLevelBuilder")); });
		Host.RegisterScene("SurvivalMode", () => { Rig(); Add<SM_Init>(Obj("SM_Init"), s => { s.Background = 1; s.StartPart = (GameObject)Resources.Load("SurvivalMode/1/Part1"); }); });
	}

	static void Level()
	{
		GameObject level = Obj("Level");
		foreach (string n in new[] { "StaticLevel", "Environment", "Obstacles", "Triggers", "Decorations", "SpecialItems" }) Obj(n, level);
	}

	static GUIText Text(string name, string text = "")
	{
		return Add<GUIText>(Obj(name), t => t.text = text);
	}

	static void Editor()
	{
		GameObject cam = Obj("Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		Add<Camera>(cam);
		Level();
		Sprite("StartPosition");
		Add<GUI_SaveDialog>(Obj("SaveDialog"));
		Add<GUI_LoadDialog>(Obj("LoadDialog"));
		EditorController editor = Add<EditorController>(cam, e =>
		{
			e.Cursor = Add<SpriteRenderer>(Obj("Cursor"));
			e.Cursors = new[] { Blank("CursorFree"), Blank("CursorTaken") };
			e.TileSize = 6.4f;
			e.BrushSelected = string.Empty;
			e.ToolText = Text("ToolText");
			e.LevelName = Text("LevelName");
			e.GenerateDecorationsText = Text("GenerateDecorationsText", "Decorations Generator: On");
		});
		Add<LevelSave>(cam);
		Add<LevelLoad>(cam, l => l.IsEditor = true);
		Add<GuiScaleFactor>(cam);
		GameObject panel1 = Obj("Toolbar1"), panel2 = Obj("Toolbar2");
		Buttons(panel1, editor, Tools, Brushes1, panel2);
		Buttons(panel2, editor, new string[0], Brushes2, panel1);
		panel2.SetActive(false);
	}

	// One row of buttons along the top of the screen and one along the bottom, outside the
	// working area; the Arrow comes first and shows the other panel.
	static void Buttons(GameObject panel, EditorController editor, string[] tools, string[] brushes, GameObject other)
	{
		string[] all = new string[1 + tools.Length + brushes.Length];
		all[0] = "Arrow";
		tools.CopyTo(all, 1);
		brushes.CopyTo(all, 1 + tools.Length);
		for (int i = 0; i < all.Length; i++)
		{
			string[] kind = (all[i] + " ").Split(' ');
			Add<GUI_EditorTextureButton>(Obj(all[i], panel), b =>
			{
				b.EditorController = editor;
				b.ButtonType = kind[0];
				b.ButtonSubType = kind[1];
				b.BtnTexture = new Texture { name = all[i] };
				b.ArrowEnable = other;
				b.ButtonX = 5 + 55 * (i % 23);
				b.ButtonY = i < 23 ? 5 : 745;
			});
		}
	}

	// The play rig: camera with the play GUI and the pause button, the Player with the King and
	// the fall check, the crowd, the controllers, the Level, the distance, the progress bar and a
	// parallax layer.
	static void Rig()
	{
		GameObject cam = Obj("Camera");
		cam.transform.position = new Vector3(4.5f, 1, -10);
		Add<Camera>(cam);
		GameObject player = Obj("Player", null, 0, 0, "Player");
		GameObject king = Obj("King", player);
		GameObject crowd = Obj("Crowd");
		Add<GameCamera>(cam, c => c.target = player.transform);
		Add<GuiScaleFactor>(cam);
		Add<UICamera>(cam);
		Add<GUI_PlayMode>(cam);
		GameObject pause = Sprite("PauseButton", cam, 7, 3);
		pause.transform.localPosition = new Vector3(7, 3, 1);
		Box(pause, 1, 1);
		Add<GUIButton_PauseGame>(pause);
		Add<Animator>(king);
		Add<Rigidbody2D>(player);
		Box(player, 0.5f, 0.7f, false, 0, 0.7f);
		Add<LevelLoad>(player);
		Add<Rigidbody2D>(crowd);
		Box(crowd, 1, 2, true);
		Crowd c2 = Add<Crowd>(crowd, c => c.King = player.transform);
		Player pl = Add<Player>(player, p => { p.King = king; p.Crowd = c2; p.ImpactParticle = (GameObject)Resources.Load("Particles/Impact"); });
		GameObject fall = Obj("FallCheck", player, 0, 0.2f);
		Box(fall, 0.4f, 0.4f, true);
		Add<PlayerFallController>(fall, f => { f.Pl = pl; f.Player = player.transform; });
		Add<LevelController>(Obj("LevelController"));
		Add<GameController>(Obj("GameController"));
		Level();
		Add<Distance>(Text("Distance").gameObject, d => d.Player = player.transform);
		GameObject bar = Obj("ProgressBar");
		Add<ProgressBar>(bar, p =>
		{
			p.Target = player;
			p.TargetIcon = Add<GUITexture>(Obj("Icon", bar), t => t.pixelInset = new Rect(0, 0, 20, 20));
			p.TargetBar = Add<GUITexture>(Obj("Bar", bar), t => t.pixelInset = new Rect(0, 0, 10, 10));
			p.Distance = 615;
		});
		Add<Background>(Obj("Parallax"), b => { b.SpeedMultiplier = 0.5f; b.Layer = -10; b.Distance = 10; b.Env = new[] { Blank("Hills") }; });
	}
}
