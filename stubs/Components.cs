// Stand-in for the engine's cameras, renderers, animator, GUI elements and plain assets: they
// keep the state the scripts set and read; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main { get { return Scene.MainCamera(); } }
		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
		}

		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 0.5f) * 2 * HalfWidth, c.y + (p.y - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class TextAsset : Object { public string text; }
	public class Material : Object { public Vector2 mainTextureOffset; }

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] positions = new Vector3[0];
		public void SetWidth(float start, float end) { }
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		internal override Component Clone(GameObject target)
		{
			var c = (LineRenderer)base.Clone(target);
			c.positions = (Vector3[])positions.Clone();
			return c;
		}
	}

	public class TrailRenderer : Renderer
	{
		public bool autodestruct;
		public float startWidth, endWidth, time;
	}

	public class ParticleSystem : Component { }

	public class GUIText : Behaviour { public string text = string.Empty; }

	public class GUITexture : Behaviour { public Rect pixelInset; }

	public class Animator : Behaviour
	{
		public float speed = 1f;
		Dictionary<string, object> _values = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { _values[name] = value; }
		public void SetInteger(string name, int value) { _values[name] = value; }
		public bool GetBool(string name) { object v; return _values.TryGetValue(name, out v) && (bool)v; }
		public int GetInteger(string name) { object v; return _values.TryGetValue(name, out v) ? (int)v : 0; }
		internal override Component Clone(GameObject target)
		{
			var c = (Animator)base.Clone(target);
			c._values = new Dictionary<string, object>(_values);
			return c;
		}
	}
}
