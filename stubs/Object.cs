// Stand-in for the engine's object model: Object (with the engine's null rule), GameObject,
// Component, Behaviour, MonoBehaviour, and deep-copy Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b)) return true;
			if ((object)a == null || (object)b == null) return !Alive(a) && !Alive(b);
			return false;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { if (Alive(o)) Scene.pendingDestroy.Add(o); }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (!Alive(go)) throw new ArgumentException("The Object you want to instantiate is null or destroyed.");
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(go, null, map);
			foreach (Object o in map.Values.ToList()) if (o is Component) ((Component)o).Remap(map);
			copy.name = go.name + "(Clone)";
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, (Transform)src.transform.Clone(null));
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelf = src.activeSelf;
			go.transform._parent = parent;
			if (parent != null) parent.children.Add(go.transform);
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
			{
				Component cc = c.Clone(go);
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children.ToList()) Copy(child.gameObject, go.transform, map);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; }
		internal bool seen;

		public GameObject(string name) : this(name, new Transform()) { }
		internal GameObject(string name, Transform t)
		{
			this.name = name;
			activeSelf = true;
			transform = t;
			t.gameObject = this;
			components.Add(t);
			Scene.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public void SendMessage(string message) { Scene.Send(this, message); }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name)
		{
			return Scene.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// Engine components copy their whole state.
		internal virtual Component Clone(GameObject target)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = target;
			return c;
		}

		internal virtual void Remap(Dictionary<Object, Object> map) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool done; }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine); }

		// Script components copy their public fields; references into the copied tree follow it.
		internal override Component Clone(GameObject target)
		{
			var c = (MonoBehaviour)Activator.CreateInstance(GetType());
			c.gameObject = target;
			c.enabled = enabled;
			foreach (FieldInfo f in PublicFields()) f.SetValue(c, f.GetValue(this));
			return c;
		}

		internal override void Remap(Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in PublicFields())
			{
				object v = f.GetValue(this);
				Object o = v as Object, mapped;
				if (o is object && map.TryGetValue(o, out mapped)) f.SetValue(this, mapped);
				if (v is Object[])
				{
					var a = (Object[])((Array)v).Clone();
					for (int i = 0; i < a.Length; i++) if (a[i] is object && map.TryGetValue(a[i], out mapped)) a[i] = mapped;
					f.SetValue(this, a);
				}
			}
		}

		IEnumerable<FieldInfo> PublicFields()
		{
			return GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsInitOnly && f.DeclaringType != typeof(Behaviour));
		}
	}
}
