using System;
using UnityEngine;

// Small helpers that build objects the way the engine's scene and prefab files would.
public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> wire = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		if (wire != null) wire(c);
		return c;
	}

	public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false, float cx = 0, float cy = 0)
	{
		return Add<BoxCollider2D>(go, b => { b.size = new Vector2(w, h); b.isTrigger = trigger; b.center = new Vector2(cx, cy); });
	}

	public static GameObject Sprite(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, x, y, tag);
		Add<SpriteRenderer>(go);
		return go;
	}

	public static Sprite Blank(string name) { return new Sprite { name = name }; }

	// Registers a prefab: the object leaves the scene and is loaded by its path.
	public static GameObject Asset(string path, GameObject go)
	{
		Host.AddAsset(path, go);
		return go;
	}
}
