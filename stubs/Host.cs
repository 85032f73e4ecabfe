// The host side of the engine stand-in, for the example that plays the engine's part: it
// registers scenes and assets, loads scenes, feeds input, runs frames and prints the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		static Dictionary<string, Action> _scenes = new Dictionary<string, Action>();

		public static void RegisterScene(string name, Action build) { _scenes[name] = build; }

		// Assets stay out of the scene.
		public static void AddAsset(string path, Object asset)
		{
			if (asset is GameObject) foreach (GameObject o in Scene.Tree((GameObject)asset)) Scene.objects.Remove(o);
			Resources.assets[path] = asset;
		}

		public static void LoadScene(string name)
		{
			if (!_scenes.ContainsKey(name)) throw new ArgumentException("No scene named " + name);
			Scene.Clear();
			Application.pending = null;
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			_scenes[name]();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Scene.Frame();
		}

		public static void Wait(float seconds) { Frames((int)Math.Ceiling(seconds / Time.fixedDeltaTime - 1e-3)); }

		public static void MoveMouse(float x, float y)
		{
			Input.mouseDelta += new Vector2(x - Input.mousePosition.x, y - Input.mousePosition.y);
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void SetButton(int button, bool down)
		{
			if (down && !Input.held[button]) Input.down[button] = true;
			if (!down && Input.held[button]) Input.up[button] = true;
			Input.held[button] = down;
		}

		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void Scroll(float delta) { Input.scroll += delta; }
		public static void Type(string text) { Input.inputString += text; }

		public static string Show()
		{
			var sb = new StringBuilder();
			foreach (GameObject o in Scene.Live().Where(o => o.transform.parent == null)) Print(sb, o, 0);
			foreach (string control in GUI.shown) sb.AppendLine("GUI " + control);
			return sb.ToString();
		}

		static void Print(StringBuilder sb, GameObject o, int depth)
		{
			GUIText text = o.GetComponent<GUIText>();
			GUITexture texture = o.GetComponent<GUITexture>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			string angle = o.transform.eulerAngles.z.ToString("0.#");
			sb.Append(new string(' ', depth * 2)).Append(o.name).Append(' ').Append(o.transform.position);
			if (angle != "0" && angle != "360") sb.Append(" z ").Append(angle);
			if (texture != null) sb.AppendFormat(" inset {0:0.#} {1:0.#}", texture.pixelInset.x, texture.pixelInset.width);
			if (sprite != null && sprite.sprite != null && sprite.sprite.name != o.name) sb.Append(" sprite ").Append(sprite.sprite.name);
			if (text != null) sb.Append(" \"").Append(text.text).Append('"');
			sb.AppendLine();
			List<Transform> children = o.transform.children.Where(c => c.gameObject.activeSelf).ToList();
			for (int i = 0; i < children.Count; i++)
			{
				int same = children.Skip(i).TakeWhile(c => c.name == children[i].name).Count();
				if (same > 3) { sb.Append(new string(' ', depth * 2 + 2)).AppendLine(same + " x " + children[i].name); i += same - 1; }
				else Print(sb, children[i].gameObject, depth + 1);
			}
		}
	}
}
