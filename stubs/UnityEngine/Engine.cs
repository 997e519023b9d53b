// Stand-in for the Unity engine: the host side. It builds scenes, sends the messages, runs the frame
// loop, coroutines, triggers and level loads, and takes the input, screen and assets the host gives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invoke { public MonoBehaviour owner; public string method; public float next, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<Object> s_ToDestroy = new List<Object>();
		internal static List<Invoke> s_Invokes = new List<Invoke>();
		internal static Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
		internal static string s_LevelToLoad;
		static List<Routine> s_Routines = new List<Routine>();
		static Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
		static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		static Vector2[] s_LastTouches = new Vector2[0];
		static bool s_Building;
		static int s_Frame;

		/// <summary>Length of one frame in seconds.</summary>
		public static float FrameTime = 0.02f;
		/// <summary>The scene last loaded.</summary>
		public static string LoadedScene { get; private set; }
		/// <summary>Every line printed (Debug.Log, OpenURL, errors, clips as they play), and the names of the clips that played.</summary>
		public static List<string> Output = new List<string>(), Sounds = new List<string>();
		/// <summary>When true, printed lines are only kept in Output.</summary>
		public static bool Quiet;

		/// <summary>Back to a fresh start: no objects, assets, settings, input or time.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) MarkDestroyed(go);
			s_Objects.Clear(); s_ToDestroy.Clear(); s_Invokes.Clear(); s_Routines.Clear(); s_Resources.Clear();
			s_Touching.Clear(); Output.Clear(); Sounds.Clear(); PlayerPrefs.s_Ints.Clear(); Input.s_Axes.Clear();
			Input.s_Keys.Clear(); Input.s_LastKeys.Clear(); Input.s_Touches = new Touch[0]; s_LastTouches = new Vector2[0]; Input.s_Joysticks = new string[0];
			Input.s_Buttons = new bool[3]; Input.s_LastButtons = new bool[3]; Input.s_Mouse = Vector3.zero;
			Time.timeScale = 1; Time.time = 0; Time.realtimeSinceStartup = 0; AudioListener.pause = false; AudioListener.volume = 1;
			s_LevelToLoad = null; LoadedScene = null; Application.platform = RuntimePlatform.WindowsPlayer;
			SetScreen(1024, 768);
		}

		static Engine() { SetScreen(1024, 768); }

		/// <summary>A scene object by name, active or not.</summary>
		public static GameObject Find(string name) { List<GameObject> all = FindAll(name); return all.Count > 0 ? all[0] : null; }

		/// <summary>Every scene object of the name, active or not.</summary>
		public static List<GameObject> FindAll(string name) { return s_Objects.FindAll(go => !go.m_Destroyed && !go.IsAsset && go.name == name); }

		/// <summary>The saved settings, by key.</summary>
		public static Dictionary<string, int> Prefs { get { return PlayerPrefs.s_Ints; } }

		public static void Register(string scene, Action builder) { s_Builders[scene] = builder; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		public static void SetMouse(float x, float y) { Input.s_Mouse = new Vector3(x, y, 0); }
		public static void SetMouseButton(int button, bool down) { Input.s_Buttons[button] = down; }
		public static void SetKey(KeyCode key, bool down) { if (down) Input.s_Keys.Add(key); else Input.s_Keys.Remove(key); }
		public static void SetAxis(string axis, float value) { Input.s_Axes[axis] = value; }
		public static void SetJoysticks(params string[] names) { Input.s_Joysticks = names; }
		/// <summary>The fingers on the screen; each one's phase and delta follow from the last frame. As on a phone,
		/// the first finger also moves the mouse and holds its left button.</summary>
		public static void SetTouches(params Vector2[] positions)
		{
			Touch[] touches = new Touch[positions.Length];
			for (int i = 0; i < positions.Length; i++)
			{
				bool had = i < s_LastTouches.Length;
				touches[i].position = positions[i];
				touches[i].deltaPosition = had ? new Vector2(positions[i].x - s_LastTouches[i].x, positions[i].y - s_LastTouches[i].y) : Vector2.zero;
				// A finger that leaves the list simply disappears: no touch ever gets the Ended or
				// Canceled phase here. Unity, by contrast, reports Ended for the frame a finger
				// lifts.
				touches[i].phase = !had ? TouchPhase.Began : (touches[i].deltaPosition.x != 0 || touches[i].deltaPosition.y != 0) ? TouchPhase.Moved : TouchPhase.Stationary;
			}
			Input.s_Touches = touches;
			if (positions.Length > 0) SetMouse(positions[0].x, positions[0].y);
		}

		/// <summary>A game object that is an asset: it gets no messages and Find does not see it.</summary>
		public static GameObject Prefab(string name) { GameObject go = new GameObject(name); go.m_Asset = true; return go; }
		public static void Resource(string path, Object asset) { s_Resources[path] = asset; }
		/// <summary>A blank placeholder for missing art, named after what it stands for.</summary>
		public static Texture2D Blank(string name, int width = 4, int height = 4) { Texture2D t = new Texture2D(width, height); t.name = name; return t; }

		/// <summary>Clears the scene (but what DontDestroyOnLoad keeps) and runs the scene's builder, then Awake.</summary>
		public static void Load(string scene)
		{
			Action builder;
			if (!s_Builders.TryGetValue(scene, out builder)) { Print("Level '" + scene + "' couldn't be loaded"); return; }
			foreach (GameObject go in s_Objects.ToArray()) if (!go.IsAsset && !go.transform.root.gameObject.m_Keep) Destroy(go);
			s_Building = true;
			try { builder(); }
			finally { s_Building = false; }
			LoadedScene = scene;
			Wake();
		}

		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Frame(); }

		static void Frame()
		{
			s_Frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;

			foreach (MonoBehaviour b in Running())
				if (!b.m_Started && Runs(b))
				{
					b.m_Started = true;
					IEnumerator routine = Send(b, "Start") as IEnumerator;
					if (routine != null) StartCoroutine(b, routine);
				}
			// FixedUpdate and rigidbody moves run once per frame here, not once per elapsed fixed
			// step as in Unity; the two agree only when FrameTime is 0.02 and timeScale is 1.
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				foreach (GameObject go in Live())
				{
					Rigidbody body = go.GetComponent<Rigidbody>();
					if (body != null) body.Move(Time.fixedDeltaTime);
				}
			}
			Triggers();
			foreach (Routine r in s_Routines.ToArray())
			{
				if (!s_Routines.Contains(r)) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) s_Routines.Remove(r);
				else if (r.frame < s_Frame && Time.time >= r.until) Advance(r);
			}
			foreach (Invoke inv in s_Invokes.ToArray())
			{
				if (!inv.owner) { s_Invokes.Remove(inv); continue; }
				for (int n = 0; n < 100 && Runs(inv.owner) && Time.time >= inv.next; n++)
				{
					Send(inv.owner, inv.method);
					inv.next += inv.rate > 0 ? inv.rate : float.PositiveInfinity;
				}
			}
			Broadcast("Update");
			Broadcast("OnGUI");

			foreach (Object obj in s_ToDestroy.ToArray()) Destroy(obj);
			s_ToDestroy.Clear();
			Input.s_LastButtons = (bool[])Input.s_Buttons.Clone();
			Input.s_LastButtons[0] |= Input.s_Touches.Length > 0;
			Input.s_LastKeys = new HashSet<KeyCode>(Input.s_Keys);
			s_LastTouches = Array.ConvertAll(Input.s_Touches, t => t.position);
			SetTouches(s_LastTouches);
			if (s_LevelToLoad != null)
			{
				string level = s_LevelToLoad;
				s_LevelToLoad = null;
				Load(level);
			}
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && !go.IsAsset && go.activeInHierarchy) yield return go;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Live()) list.AddRange(go.GetComponents<MonoBehaviour>());
			return list;
		}

		static bool Runs(MonoBehaviour b) { return !b.m_Destroyed && b.enabled && !b.gameObject.IsAsset && b.gameObject.activeInHierarchy; }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Running()) if (b.m_Started && Runs(b)) Send(b, message);
		}

		/// <summary>Awake for every component whose object is in the scene and active, once.</summary>
		internal static void Wake()
		{
			if (s_Building) return;
			foreach (GameObject go in Live())
				foreach (Component c in go.m_Components.ToArray())
					if (!c.m_Awoken && !c.m_Destroyed && go.activeInHierarchy) { c.m_Awoken = true; Send(c, "Awake"); }
		}

		internal static object Send(Component target, string message, params object[] args)
		{
			Type type = target.GetType();
			MethodInfo method;
			if (!s_Methods.TryGetValue((type, message), out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == message && m.GetParameters().Length <= 1) { method = m; break; }
				s_Methods[(type, message)] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Print("Exception in " + target.GetType().Name + "." + message + ": " + e.InnerException); }
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			s_Routines.Add(r);
			Advance(r);
			return new Coroutine();
		}

		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Print("Exception in coroutine of " + r.owner.GetType().Name + ": " + e); more = false; }
			if (!more) { s_Routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = s_Frame;
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, including the
			// Coroutine that StartCoroutine returns, resumes it on the next frame, whereas Unity
			// waits for a yielded coroutine to finish.
			r.until = wait == null ? Time.time : Time.time + wait.m_Seconds;
		}

		static void Triggers()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Live()) foreach (Collider c in go.GetComponents<Collider>()) if (c.enabled) all.Add(c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || !(HasBody(a) || HasBody(b)) || a.transform.root == b.transform.root) continue;
					Vector3 amin, amax, bmin, bmax;
					a.GetBox(0, out amin, out amax);
					b.GetBox(0, out bmin, out bmax);
					// Overlap is tested between axis-aligned min/max boxes, not the colliders'
					// true shapes as in Unity.
					if (amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z) now.Add((a, b));
				}
			foreach (var pair in now) if (!s_Touching.Contains(pair)) Tell(pair.Item1, pair.Item2, "OnTriggerEnter");
			foreach (var pair in s_Touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy)
					Tell(pair.Item1, pair.Item2, "OnTriggerExit");
			s_Touching = now;
		}

		static bool HasBody(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent) if (t.gameObject.GetComponent<Rigidbody>() != null) return true;
			return false;
		}

		static void Tell(Collider a, Collider b, string message)
		{
			foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) if (Runs(m)) Send(m, message, b);
			foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) if (Runs(m)) Send(m, message, a);
		}

		static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c != null && c.m_GO != null) { c.m_GO.m_Components.Remove(c); c.m_Destroyed = true; }
				else if (obj != null) obj.m_Destroyed = true;
				return;
			}
			if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			foreach (Transform child in go.transform.m_Children) MarkDestroyed(child.gameObject);
			s_Objects.Remove(go);
		}

		/// <summary>Instantiate: the object's tree with its components; references into the tree point at the copies.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = position.HasValue ? rotation : source.transform.rotation;
			Wake();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag; copy.layer = source.layer; copy.m_Self = source.m_Self;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform) continue;
				Component clone = (Component)Activator.CreateInstance(c.GetType());
				clone.m_GO = copy;
				copy.m_Components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.m_Children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.m_Parent = copy.transform;
				copy.transform.m_Children.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == typeof(Engine).Assembly) f.SetValue(to, MapValue(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			// The copy gets a fresh material carrying only the main texture and shader, whereas a
			// Unity copy shares the original's material.
			if (from is Renderer) ((Renderer)to).material = new Material { mainTexture = ((Renderer)from).material.mainTexture, shader = ((Renderer)from).material.shader };
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(MapValue(item, map));
				return copy;
			}
			return value;
		}

		internal static void Print(string line)
		{
			Output.Add(line);
			if (!Quiet) Console.WriteLine(line);
		}

		internal static void Played(AudioClip clip)
		{
			if (clip == null) return;
			Sounds.Add(clip.name);
			Print("Sound " + clip.name);
		}
	}
}
