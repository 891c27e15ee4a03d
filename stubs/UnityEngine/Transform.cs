// Part of the stand-in of the Unity engine: Transform and RectTransform (hierarchy, local values, paths).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 _localPosition;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = Vector3.one;

		internal Transform()
		{
		}

		internal void CopyLocal(Transform src)
		{
			_localPosition = src._localPosition;
			_localRotation = src._localRotation;
			_localScale = src._localScale;
		}

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }

		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }

		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

		/// <summary>
		/// Write-only here; Unity's localEulerAngles can also be read.
		/// </summary>
		public Vector3 localEulerAngles { set { _localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentT == null ? _localPosition : parentT.TransformPoint(_localPosition); }
			set { _localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		/// <summary>
		/// Private here, where Unity's Transform.rotation is public and settable.
		/// </summary>
		Quaternion rotation { get { return parentT == null ? _localRotation : parentT.rotation * _localRotation; } }

		/// <summary>
		/// Private here, unlike Unity's public lossyScale.
		/// </summary>
		Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentT == null ? Vector3.one : parentT.lossyScale;
				return new Vector3(s.x * _localScale.x, s.y * _localScale.y, s.z * _localScale.z);
			}
		}

		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 r = rotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
			Vector3 o = position;
			return new Vector3(o.x + r.x, o.y + r.y, o.z + r.z);
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 o = position;
			Vector3 s = lossyScale;
			Vector3 r = Quaternion.Inverse(rotation) * new Vector3(p.x - o.x, p.y - o.y, p.z - o.z);
			return new Vector3(s.x == 0 ? 0 : r.x / s.x, s.y == 0 ? 0 : r.y / s.y, s.z == 0 ? 0 : r.z / s.z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			_localRotation = _localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		}

		public Transform parent { get { return parentT; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		/// <summary>worldPositionStays false keeps the local values; true keeps the world position.</summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = parent;
			if (parent != null)
				parent.children.Add(this);
			if (worldPositionStays)
				position = world;
			EngineHost.Awaken(gameObject);
		}

		public int GetSiblingIndex()
		{
			if (parentT != null)
				return parentT.children.IndexOf(this);
			int i = 0;
			foreach (GameObject root in EngineHost.Roots())
			{
				if (root == gameObject)
					return i;
				i++;
			}
			return 0;
		}

		public void SetSiblingIndex(int index)
		{
			// A root transform keeps its place here, where Unity reorders it among the scene's
			// root objects.
			if (parentT == null)
				return;
			List<Transform> list = parentT.children;
			list.Remove(this);
			list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
		}

		/// <summary>"/"-separated path below this transform, inactive children included.</summary>
		public Transform Find(string name)
		{
			string[] parts = name.Split('/');
			Transform t = FindPath(this, parts, 0, false);
			// When the owner is marked lenient, a missing path is built from blank objects instead
			// of giving null, as Unity's Transform.Find does.
			if (t == null && gameObject.lenient)
				t = MakePath(parts);
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		internal static Transform FindPath(Transform t, string[] parts, int i, bool activeOnly)
		{
			while (i < parts.Length && parts[i].Length == 0)
				i++;
			if (i == parts.Length)
				return t;
			foreach (Transform child in t.children)
			{
				if (child.name != parts[i] || (activeOnly && !child.gameObject.activeSelfFlag))
					continue;
				Transform hit = FindPath(child, parts, i + 1, activeOnly);
				if (hit != null)
					return hit;
			}
			return null;
		}

		/// <summary>Lenient placeholders: the missing part of a path is created blank.</summary>
		Transform MakePath(string[] parts)
		{
			Transform t = this;
			foreach (string part in parts)
			{
				if (part.Length == 0)
					continue;
				Transform next = t.children.Find(c => c.name == part);
				if (next == null)
				{
					GameObject go = EngineHost.NewBlank(part, t.gameObject.isAsset);
					go.transform.SetParent(t, false);
					next = go.transform;
				}
				t = next;
			}
			return t;
		}
	}

	public sealed class RectTransform : Transform
	{
		internal RectTransform()
		{
		}

		public Vector2 sizeDelta { get; set; }

		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		/// <summary>The size is sizeDelta (anchors collapsed), placed around the pivot.</summary>
		public Rect rect
		{
			get
			{
				Vector2 s = sizeDelta;
				return new Rect(-pivot.x * s.x, -pivot.y * s.y, s.x, s.y);
			}
		}
	}
}
