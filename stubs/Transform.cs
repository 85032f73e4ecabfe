// Stand-in for the engine's Transform: local values under a parent, world values through the
// parent chain (rotation about z moves children).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		Vector3 _localEuler;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		internal override Component Clone(GameObject target)
		{
			return new Transform { localPosition = localPosition, _localEuler = _localEuler, localScale = localScale };
		}

		static float Wrap(float a) { a %= 360f; if (a < 0) a += 360f; return a >= 360f ? 0 : a; }
		static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }

		public Vector3 localEulerAngles { get { return Wrap(_localEuler); } set { _localEuler = value; } }
		Vector3 WorldEuler { get { return _parent == null ? _localEuler : _parent.WorldEuler + _localEuler; } }
		public Vector3 eulerAngles
		{
			get { return Wrap(WorldEuler); }
			set { _localEuler = _parent == null ? value : value - _parent.WorldEuler; }
		}
		public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } set { eulerAngles = value.eulerAngles; } }

		public Vector3 lossyScale
		{
			get
			{
				Vector3 p = _parent == null ? Vector3.one : _parent.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			return position + Turn(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), WorldEuler.z);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Turn(p - position, -WorldEuler.z);
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}

		// Setting the parent keeps the world position, angles and scale.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 pos = position, euler = WorldEuler, scale = lossyScale;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
				position = pos;
				eulerAngles = euler;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void Rotate(float x, float y, float z) { _localEuler += new Vector3(x, y, z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			angle *= axis.z < 0 ? -1 : 1;
			position = point + Turn(position - point, angle);
			eulerAngles = WorldEuler + new Vector3(0, 0, angle);
		}
	}
}
