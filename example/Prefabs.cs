using System;
using UnityEngine;
using static Build;

// The prefabs the scripts load from Resources: blank art, with the children, colliders, bodies,
// tags and wiring their scripts need.
public static class Prefabs
{
	const string Static = "Prefabs/StaticLevel/", Env = "Prefabs/Environment/", Obst = "Prefabs/Obstacles/";
	const string Trig = "Prefabs/TriggerSystems/", Deco = "Prefabs/Decorations/";
	static bool _done;

	public static void Register()
	{
		if (_done) return;
		_done = true;
		foreach (string n in new[] { "Wall_1", "Wall_2", "Floor_1", "Floor_1a", "Floor_3", "Floor_4", "Floor_c", "Floor_c2" })
			Asset(Static + n, Tile(n, "Level"));
		foreach (string n in new[] { "Water_1", "Water_2", "Acid_1", "Acid_2" })
		{
			GameObject go = Tile(n, "Untagged");
			go.GetComponent<BoxCollider2D>().isTrigger = true;
			Add<Water_v2>(go, w => { w.Type = n.Split('_')[0]; w.BlobPrefab = Blank(); });
			Add<WaterWave>(go, w => w.WaveSpeed = 0.1f);
			Asset(Static + n, go);
		}
		for (int id = 0; id <= 6; id++) Asset("Backgrounds/Background" + id, Sprite("Background" + id));
		Environment();
		Obstacles();
		Triggers();
		Decorations();
		GameObject door = Sprite("FinishDoor", null, 0, 0, "Obstacles");
		Box(door, 1, 2, true, 0, 0.7f);
		Add<EndLevel>(door);
		Add<StopCamera>(Sprite("StopCamera", door, 2));
		Asset("Prefabs/SpecialItems/FinishDoor", door);
		Asset(Obst + "FinishDoor", door);
		Survival();
	}

	static GameObject Tile(string name, string tag)
	{
		GameObject go = Sprite(name, null, 0, 0, tag);
		Box(go, 0.64f, 0.64f);
		return go;
	}

	static GameObject _blob;

	// One blank particle prefab serves every piece that spawns one.
	static GameObject Blank() { return _blob ?? (_blob = Asset("Particles/Blob", Obj("Blob"))); }

	static GameObject Piece(string folder, string name, string tag, float w = 1, float h = 1, bool trigger = false, bool body = false)
	{
		GameObject go = Sprite(name, null, 0, 0, tag);
		Box(go, w, h, trigger);
		if (body) Add<Rigidbody2D>(go, b => b.isKinematic = true);
		Asset(folder + name, go);
		return go;
	}

	static void Environment()
	{
		foreach (string n in new[] { "HookCrate", "Backet" })
		{
			GameObject crate = Piece(Env, n, "Environment", 0.5f, 0.5f);
			Add<Rigidbody2D>(crate);
			Add<DistanceJoint2D>(crate);
		}
		Piece(Env, "SandBacket", "Environment", 0.5f, 0.5f, true, true).AddComponent<SandBacket>();
		GameObject swing = Piece(Env, "Swing", "EnvironmentC", 1, 1);
		GameObject seat = Sprite("Swing", swing, 0, -1);
		Add<Rigidbody2D>(seat);
		Box(seat, 1, 0.2f);
		Add<Swing>(seat);
		GameObject stack = Piece(Env, "Stack", "EnvironmentC");
		Add<Animator>(stack);
		Box(Sprite("Straw", stack, 0, 0.5f), 1, 0.5f, true).gameObject.AddComponent<Stack>();
		GameObject ramp = Piece(Env, "Ramp", "EnvironmentC");
		Add<Animator>(ramp);
		GameObject axis = Sprite("Axis", ramp);
		axis.transform.localEulerAngles = new Vector3(0, 0, 9);
		Add<Ramp>(ramp, r => r.AxisCollider = axis.transform);
		Piece(Env, "Ramp02", "EnvironmentC", 1, 1, true).AddComponent<Ramp02>();
		GameObject elevator = Piece(Env, "Elevator", "EnvironmentC");
		Add<Animator>(elevator);
		GameObject lift = Sprite("Platform", elevator, 0, -0.6f);
		Box(lift, 1, 0.2f);
		Add<Elevator>(elevator, e => { e.Height = 1.5f; e.ColliderPlatform = lift; });
		RopeCrate();
	}

	static void RopeCrate()
	{
		GameObject root = Sprite("RopeCrate", null, 0, 0, "Environment");
		Add<Rigidbody2D>(root, b => b.isKinematic = true);
		Add<CircleCollider2D>(root);
		GameObject hook = Obj("Hook", root, 0, 2), editor = Obj("ColliderEditor", root);
		Box(editor, 0.5f, 0.5f);
		Add<LineRenderer>(root);
		for (int i = 0; i < 17; i++) Obj("rope_fragment" + i, root, 0, 2 - i * 0.1f);
		GameObject crate = Sprite("Crate", root, 0, 0.1f);
		Box(crate, 0.5f, 0.5f);
		Add<Rigidbody2D>(crate, b => b.isKinematic = true);
		Add<HingeJoint2D>(crate);
		GameObject cut = Obj("RopeCut", root, 0, 1);
		Box(cut, 0.3f, 0.6f);
		Add<RopeCrateNew>(cut, r => { r.Crate = crate.GetComponent<Rigidbody2D>(); r.ConnectedNode = root.transform.FindChild("rope_fragment9"); });
		Add<RopeEditor>(root, r => { r.ColliderEditor = editor.transform; r.Hook = hook.transform; });
		Add<RopeRenderer>(root);
		Add<NotEditor>(root, n => n.Crate = crate.transform);
		Asset(Env + "RopeCrate", root);
	}

	static void Obstacles()
	{
		GameObject saw = Sprite("Saw", null, 0, 0, "Obstacles");
		Box(saw, 1, 1.5f);
		GameObject handle = Sprite("Handle", saw, 0, 1.2f);
		Box(handle, 0.4f, 0.4f);
		// The slider joint holds the blade to the handle; here the blade hangs under the handle.
		GameObject blade = Sprite("Saw", handle, 0, -1.2f);
		Add<CircleCollider2D>(blade, c => c.isTrigger = true);
		Add<Rigidbody2D>(blade);
		Add<Saw>(blade, s => { s.RotationSpeed = 360; s.Main = saw.transform; s.Joint2D = Add<SliderJoint2D>(blade); });
		Add<SawMove>(handle, m => { m.Saw = blade.transform; m.Ymin = 0.5f; m.Ymax = 2; });
		Asset(Obst + "Saw", saw);

		GameObject trap = Piece(Obst, "BearTrap", "Obstacles", 0.6f, 0.3f, true);
		Add<Animator>(trap);
		Add<BearTrap>(trap);
		GameObject bell = Piece(Obst, "Bell", "Obstacles", 1, 1, false, true);
		Add<Animator>(bell);
		Add<Bell>(bell, b => { b.Range = 5; b.Power = 100; });
		GameObject bellows = Piece(Obst, "Bellows", "Obstacles", 1, 1, false, true);
		Add<Animator>(bellows);
		GameObject blow = Obj("BellowsTrigger", bellows, 2);
		Box(blow, 3, 1, true);
		Add<BellowsTrigger>(blow);
		blow.SetActive(false);
		Add<Bellows>(bellows, b => b.Trigger = blow);
		GameObject death = Piece(Obst, "Death", "Obstacles", 0.8f, 1.6f, true);
		Add<Animator>(death);
		Add<Death>(death, d => d.SlashParticle = Blank());
		GameObject fan = Piece(Obst, "Fan", "Obstacles", 5, 2, true);
		Add<Fan>(fan, f => { f.Power = 20; f.Direction = Obj("Direction", fan, 1).transform; });
		Piece(Obst, "Fire", "Obstacles", 0.6f, 1, true).AddComponent<Fire>();
		Add<Halberd>(Piece(Obst, "Halberd", "Obstacles", 0.3f, 2));
		Knight();
		GameObject mill = Piece(Obst, "Mill", "Obstacles", 1, 2);
		Add<Mill>(mill, m => m.MillTransform = Sprite("Wings", mill, 0, 1).transform);
		GameObject pendulum = Sprite("Pendulum", null, 0, 0, "Obstacles");
		Box(pendulum, 0.6f, 0.6f, false, 0, -1.5f);
		Add<Pendulum>(pendulum);
		Asset(Obst + "Pendulum", pendulum);
		GameObject spikes = Piece(Obst, "Spikes", "Obstacles", 1, 0.5f);
		Add<Spikes>(spikes, s => s.Mechanism = Add<Animator>(Obj("Mechanism", spikes)));
		Piece(Obst, "Spikes2", "Obstacles", 1, 0.5f).AddComponent<Spikes2>();
		Piece(Obst, "Tar", "Obstacles", 1, 0.3f, true).AddComponent<Tar>();
		GameObject pump = Piece(Obst, "WaterPump", "Obstacles");
		GameObject nozzle = Obj("Pump", pump, 1);
		Add<TrailWater>(nozzle, t => { t.ParticleName = "WaterParticle"; t.UseCollider = true; t.ColliderRadius = 0.1f; t.EmissionRate = 10; t.LifeTime = 3; });
		Add<WaterPump>(pump, p => { p.Pump = nozzle; p.Power = 20; });
		// TrailWater makes its particles at run time; no prefab has their name, so a saved one loads as nothing.
		Asset(Env + "WaterParticle", null);
	}

	static void Knight()
	{
		GameObject knight = Piece(Obst, "Knight", "Obstacles", 0.8f, 1.6f, true);
		foreach (string part in new[] { "Helmet", "Armour", "Sword" })
		{
			GameObject p = Sprite(part, knight);
			Add<Rigidbody2D>(p, b => b.isKinematic = true);
			Add<CircleCollider2D>(p, c => c.enabled = false);
			Add<PolygonCollider2D>(p, c => c.enabled = false);
			Box(Obj("Shape", p), 0.3f, 0.3f).enabled = false;
		}
		Add<Knight>(knight);
	}

	static GameObject Part(GameObject root, string name, float x, float y = 0, float w = 1, float h = 0.3f)
	{
		GameObject go = Sprite(name, root, x, y);
		Box(go, w, h);
		return go;
	}

	static void Triggers()
	{
		foreach (string n in new[] { "LeverBridge", "LeverBridgeA" })
		{
			GameObject root = Obj(n);
			GameObject lever = Part(root, "Lever", -1.5f, 0, 0.4f, 0.6f), bridge = Part(root, "Bridge", 1, 0, 2, 0.3f);
			bridge.tag = "EnvironmentC";
			Add<Animator>(lever);
			Add<LeverTrigger>(lever, l => { l.TriggerObject = bridge; l.ActiveOnStart = n.EndsWith("A"); });
			Add<Bridge>(bridge, b => { b.Speed = 1; b.ActiveOnStart = n.EndsWith("A"); });
			Add<BridgeMain>(root, m => { m.Lever = lever; m.Trigger = bridge; m.LPos = new Vector3(-1.5f, 0); m.LSc = 1; m.TPos = new Vector3(1, 0); m.TRot = 90; m.TSc = 1; });
			Asset(Trig + n, root);
		}
		GameObject hookRoot = Obj("PlatformHook");
		GameObject hook = Part(hookRoot, "Hook", 0, 2, 0.4f, 0.4f), platform = Part(hookRoot, "Platform", 2, 0, 1.5f);
		hook.GetComponent<BoxCollider2D>().isTrigger = true;
		GameObject dest = Part(hookRoot, "Destination", 2, 2, 0.5f, 0.5f), rope = Sprite("Rope", hookRoot, 0, 3);
		Add<PlatformHook>(hook, h => { h.Platform = platform.transform; h.Destination = dest.transform; h.Rope = rope; });
		Add<PlatformMain>(hookRoot, m => { m.Hook = hook; m.Platform = platform; m.Destination = dest; m.HPos = new Vector3(0, 2); m.PPos = new Vector3(2, 0); m.DPos = new Vector3(2, 2); });
		Asset(Trig + "PlatformHook", hookRoot);
		Mover("Carpet", "Carpet", (r, p, d) => { Add<Carpet>(p, c => c.Destination = d.transform); Add<CarpetMain>(r, m => { m.Carpet = p; m.Destination = d; m.DPos = new Vector3(3, 1); }); });
		Mover("SPlatform", "SPlatform", (r, p, d) => { Add<SPlatform>(p, s => s.Destination = d.transform); Add<SPlatformMain>(r, m => { m.Platform = p; m.Destination = d; m.DPos = new Vector3(3, 0); }); });
		Mover("RopeCage", "Platform", (r, p, d) => { Add<RCPlatform>(p, c => { c.Destination = d.transform; c.Anim = Add<Animator>(p); }); Add<RCCage>(p); Add<RCMain>(r, m => { m.Platform = p; m.Destination = d; m.DPos = new Vector3(3, 0); }); });
	}

	// A linked system of a moving part and its destination 3 units to the right.
	static void Mover(string name, string part, Action<GameObject, GameObject, GameObject> wire)
	{
		GameObject root = Obj(name);
		GameObject p = Part(root, part, 0, 0, 1.5f), d = Part(root, "Destination", 3, name == "Carpet" ? 1 : 0, 0.5f, 0.5f);
		wire(root, p, d);
		Asset(Trig + name, root);
	}

	static void Decorations()
	{
		GameObject barrel = Piece(Deco, "Dec_barrel02", "Untagged");
		Add<Animator>(barrel);
		Add<dec_barrel02>(barrel);
		GameObject character = Piece(Deco, "Dec_char01", "Untagged");
		Add<CircleCollider2D>(character, c => c.isTrigger = true);
		Add<Animator>(character);
		Add<dec_char01>(character);
		Add<dec_env02>(Piece(Deco, "Dec_env02", "Untagged"));
		Add<SpriteInit>(Piece(Deco, "Dec_tree01", "Untagged"), s => s.SpriteFolderPath = "Trees/");
		GameObject torch = Piece(Deco, "Dec_torch01", "Untagged");
		Add<Animator>(torch);
		Add<SpriteAnimatorInit>(torch);
		GameObject smoke = Piece(Deco, "Dec_smoke01", "Untagged");
		Add<ParticleSystem>(smoke);
		Add<SetSortingLayer>(smoke, s => s.SortingLayer = "Front");
	}

	// Survival sections for background 1: a floor, a NextPart marker at the start and markers
	// that RandomElement and RandomSolution fill.
	static void Survival()
	{
		foreach (string n in new[] { "Part1", "Part2" })
		{
			GameObject part = Obj(n);
			for (int x = 0; x < 9; x++) Part(part, "Floor_1", x, -0.5f, 1, 0.64f).tag = "Level";
			Add<NextPart>(Obj("NextPart", part), p => p.Parts = new[] { "Part1", "Part2" });
			Add<RandomElement>(Obj("RandomElement", part, 4, 2), r => { r.Blocks = new[] { (GameObject)Resources.Load(Static + "Wall_1") }; r.Chance = 50; });
			Add<RandomSolution>(Obj("RandomSolution", part, 6, 2), r => r.Solutions = new[] { (GameObject)Resources.Load(Static + "Floor_c") });
			Asset("SurvivalMode/1/" + n, part);
		}
	}
}
