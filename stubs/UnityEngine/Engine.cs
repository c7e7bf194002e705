// Stand-in for the Unity 4 player loop, headless: scenes are built by code registered in `scenes`,
// frames run at a fixed 60 a second, and what happens is printed as the screen (see README).
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static TextWriter output = Console.Out;
		public static int frame;
		// Prints the start's status line; called at every whole second of game time.
		public static Action status = delegate { };

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> destroyQueue = new List<Object>();

		static readonly List<KeyValuePair<string, int[]>> keys = new List<KeyValuePair<string, int[]>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static float time { get { return frame * Time.frameTime; } }

		// Starts over: no objects, frame 0, Random seeded, PlayerPrefs read from prefsPath.
		public static void Reset(int seed, string prefsPath)
		{
			Clear();
			frame = 0;
			keys.Clear();
			Input.held.Clear();
			Input.before.Clear();
			Time.timeScale = 1f;
			Application.pending = null;
			Application.level = "";
			Random.generator = new System.Random(seed);
			PlayerPrefs.path = prefsPath;
			PlayerPrefs.Reload();
		}

		// The key goes down at the given game time and stays down for hold seconds (one frame at least).
		public static void Press(string key, float at, float hold)
		{
			int start = (int)Math.Round(at * 60f);
			keys.Add(new KeyValuePair<string, int[]>(key, new int[] { start, Math.Max(1, (int)Math.Round(hold * 60f)) }));
		}

		public static void Load(string scene)
		{
			Clear();
			Application.level = scene;
			scenes[scene]();
			Print("load " + scene);
		}

		public static void Run(float seconds)
		{
			int end = frame + (int)Math.Round(seconds * 60f);
			while (frame < end) Frame();
		}

		// A kept-aside object that Instantiate copies; it takes no part in the scene.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			MakePrefab(go);
			return go;
		}

		public static void Frame()
		{
			if (frame > 0 && frame % 60 == 0) status();
			Input.before = Input.held;
			Input.held = new HashSet<string>();
			foreach (KeyValuePair<string, int[]> k in keys)
			{
				if (frame >= k.Value[0] && frame < k.Value[0] + k.Value[1]) Input.held.Add(k.Key);
			}

			foreach (GameObject g in objects.ToArray())
			{
				if (g.announced || !g.Live || !g.activeInHierarchy) continue;
				g.announced = true;
				if (g.cloneRoot || g.transform.parent == null)
				{
					Vector3 p = g.transform.position;
					Print("+ " + g.name + " " + Round(p.x) + " " + Round(p.y));
				}
				exSpriteAnimation anim = g.GetComponent<exSpriteAnimation>();
				if (anim != null && anim.defaultAnimation != null && anim.clip == null) anim.Play(anim.defaultAnimation);
			}

			MonoBehaviour[] current = behaviours.ToArray();
			foreach (MonoBehaviour b in current)
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				// Only Start, Update and OnTriggerStay are ever called on scripts here; Unity
				// would also call Awake, OnEnable, LateUpdate, OnDestroy and its other messages.
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in current)
			{
				if (b.started && Runs(b)) Call(b, "Update");
			}

			foreach (GameObject g in objects.ToArray())
			{
				if (!g.Live || !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					if (c is exSpriteAnimation) ((exSpriteAnimation)c).Advance(Time.deltaTime);
					else if (c is AudioSource) ((AudioSource)c).Advance(Time.frameTime);
				}
			}

			List<BoxCollider> boxes = Colliders(null);
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					// Any overlapping pair with at least one trigger gets OnTriggerStay on both
					// sides every frame; Unity sends trigger messages only when one of the two has
					// a Rigidbody, and also sends OnTriggerEnter and OnTriggerExit, which never
					// happen in this stub.
					if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					Trigger(a, b);
					Trigger(b, a);
				}
			}

			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o.destroyed) continue;
				GameObject go = o as GameObject;
				if (go != null)
				{
					if (go.Live) Print("- " + go.name);
					DestroyTree(go);
				}
				else
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);

			frame++;
			if (Application.pending != null)
			{
				string scene = Application.pending;
				Application.pending = null;
				if (scenes.ContainsKey(scene)) Load(scene);
				else Print("! LoadLevel " + scene + ": no such scene");
			}
		}

		public static void Print(string text)
		{
			output.WriteLine(time.ToString("0.00", CultureInfo.InvariantCulture) + " " + text);
		}

		internal static string Round(float f) { return (Math.Round(f) + 0.0).ToString("0", CultureInfo.InvariantCulture); }

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.Live && b.gameObject.activeInHierarchy;
		}

		static void Trigger(BoxCollider self, BoxCollider other)
		{
			foreach (Component c in self.gameObject.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.started && Runs(b) && self.gameObject.activeInHierarchy) Call(b, "OnTriggerStay", other);
			}
		}

		// Calls a script's method by name, whatever its access; false when the script has none.
		internal static bool Call(MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
				{
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == name && candidate.GetParameters().Length == args.Length) { m = candidate; break; }
					}
				}
				methods[key] = m;
			}
			if (m == null) return false;
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Print("! " + inner.GetType().Name + " in " + type.Name + "." + name + ": " + inner.Message);
			}
			return true;
		}

		internal static List<BoxCollider> Colliders(GameObject only)
		{
			List<BoxCollider> found = new List<BoxCollider>();
			foreach (GameObject g in only == null ? objects : new List<GameObject> { only })
			{
				if (!g.Live || !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					BoxCollider box = c as BoxCollider;
					if (box != null && !box.destroyed) found.Add(box);
				}
			}
			return found;
		}

		internal static void MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
			}
			foreach (Transform t in go.transform.children) MakePrefab(t.gameObject);
		}

		static void DestroyTree(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) DestroyTree(t.gameObject);
		}

		static void Clear()
		{
			foreach (GameObject g in objects) DestroyTree(g);
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
		}

		// Copies a whole hierarchy: public serialized fields copied, references inside it remapped.
		internal static GameObject Clone(GameObject original, Vector3? position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(original, map);
			// Clones always start active here; Unity's Instantiate keeps the active state of the
			// original, so cloning an inactive object gives an inactive copy.
			root.selfActive = true;
			root.cloneRoot = true;
			root.name = original.name + "(Clone)";
			root.transform.localScale = original.transform.localScale;
			root.transform.position = position.HasValue ? position.Value : original.transform.position;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			return root;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.selfActive = original.selfActive;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.AttachComponent(n);
				map[c] = n;
			}
			foreach (Transform t in original.transform.children)
			{
				if (t.gameObject.destroyed) continue;
				GameObject child = CloneTree(t.gameObject, map);
				child.transform.parent = copy.transform;
				child.transform.localPosition = t.localPosition;
				child.transform.localScale = t.localScale;
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					// Only public fields are copied; Unity's Instantiate also copies private
					// fields marked SerializeField, which in this stub keep the defaults of the
					// new instance.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is exSprite) ((exSprite)to).shown = ((exSprite)from).shown;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if ((object)o != null && map.TryGetValue(o, out mapped)) return mapped;
			Object[] array = value as Object[];
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array[i], map), i);
				return copy;
			}
			return value;
		}
	}
}
