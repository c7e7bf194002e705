// Stand-in for Unity 4's Object, GameObject, Component, Transform and MonoBehaviour: headless, only
// what the game's scripts and the start call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: Unity's AddComponent also adds the required component when it is
		/// missing, while this stub adds nothing.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			return Engine.Clone(go != null ? go : ((Component)original).gameObject, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject;
			// The rotation argument is ignored, unlike Unity, which gives the clone that rotation.
			return Engine.Clone(go != null ? go : ((Component)original).gameObject, position);
		}

		public static void Destroy(Object o)
		{
			if (IsNull(o)) return;
			Engine.destroyQueue.Add(o);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool announced;
		internal bool cloneRoot;
		internal bool selfActive = true;
		Transform trans;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			AttachComponent(trans);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return trans; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get { return selfActive && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { selfActive = value; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			AttachComponent(c);
			return c;
		}

		internal void AttachComponent(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour && !isPrefab) Engine.behaviours.Add((MonoBehaviour)c);
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					if (Engine.Call(b, methodName)) received = true;
				}
			}
			if (!received) Engine.Print("! SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			foreach (GameObject g in Engine.objects)
			{
				if (g.name == name && g.Live && g.activeInHierarchy) return g;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws a
		/// UnityException.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject g in Engine.objects)
			{
				if (g.tag == tag && g.Live && g.activeInHierarchy) return g;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.objects)
			{
				if (g.tag == tag && g.Live && g.activeInHierarchy) found.Add(g);
			}
			return found.ToArray();
		}

		internal bool Live { get { return !destroyed && !isPrefab; } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Rigidbody rigidbody { get { return owner.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale;
				Vector3 d = value - parentTransform.position;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		/// <summary>
		/// Rotation is always identity and setting it does nothing; Unity stores rotations and
		/// turns forward and child positions with them.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.identity; } set { } }
		public Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 pos = position;
				Vector3 scale = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
					if (value.gameObject.isPrefab) Engine.MakePrefab(gameObject);
				}
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				position = pos;
			}
		}

		/// <summary>
		/// Only a direct child's exact name matches; Unity's Transform.Find also takes a path such
		/// as a/b to reach deeper children.
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform t in children)
			{
				if (t.name == childName && !t.gameObject.destroyed) return t;
			}
			return null;
		}

		public void Translate(float x, float y, float z)
		{
			position = position + new Vector3(x, y, z);
		}
	}
}
