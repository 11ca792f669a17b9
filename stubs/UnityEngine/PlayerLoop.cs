// Stand-in for the Unity player's loop, which Unity has no public name for: scene loading, the
// messages in Unity's order, frames of 0.02 s, destroys and level loads. Written from what the
// game's scripts rest on (see ../shared/DESIGN.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each step sets deltaTime to fixedDeltaTime and runs FixedUpdate exactly once, unlike Unity,
	/// where deltaTime in Update is the real frame time and FixedUpdate may run zero or several
	/// times per frame.
	/// </summary>
	public static class PlayerLoop
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static Action<string> Output = Console.WriteLine;
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool building;
		internal static string levelToLoad;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void Print(string line) { Output(string.Format("{0,7:F2} {1}", Time.time, line.Replace("\n", " "))); }

		// The host shows each change of an active label's or text mesh's text.
		internal static void ShowText(Component owner, string shown, string value)
		{
			if (value != shown && owner.gameObject.live && !building) Print(owner.name + ": " + value);
		}

		// The Nth live object of a name, counted from 1 in the order they were made.
		public static GameObject Find(string name, int number)
		{
			foreach (var g in objects) if (g.live && g.name == name && --number == 0) return g;
			return null;
		}

		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			levelToLoad = null;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			QualitySettings.antiAliasing = 0;
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			QualitySettings.shadowDistance = 0;
			QualitySettings.vSyncCount = 0;
			Screen.SetResolution(1280, 720, false);
			Screen.lockCursor = false;
			Application.loadedLevelName = null;
		}

		public static void Prefab(GameObject gameObject)
		{
			gameObject.isPrefab = true;
			objects.Remove(gameObject);
			foreach (var child in gameObject.transform.children) Prefab(child.gameObject);
		}

		public static void LoadScene(string name)
		{
			Action builder;
			// An unknown scene prints a line and sets quit before anything is destroyed; Unity
			// logs an error for such a level and keeps running.
			if (!Scenes.TryGetValue(name, out builder))
			{
				Print("scene " + name + " is not held by this program");
				quit = true;
				return;
			}
			var leaving = objects.FindAll(g => !g.transform.root.gameObject.kept);
			foreach (var g in leaving) if (g.live) SendDisable(g);
			foreach (var g in leaving) MarkDestroyed(g);
			Application.loadedLevelName = name;
			Print("scene " + name);
			int first = objects.Count;
			building = true;
			try { builder(); }
			finally { building = false; }
			foreach (var g in objects.GetRange(first, objects.Count - first)) if (g.transform.parent == null) Activate(g);
		}

		public static void Run(float seconds)
		{
			float end = Time.time + seconds - 0.001f;
			while (Time.time < end && !quit) Step();
		}

		public static void Step()
		{
			Time.deltaTime = Time.fixedDeltaTime;
			foreach (var b in Behaviours()) if (b is MonoBehaviour m && !m.started && Alive(b)) { m.started = true; Call(b, "Start", null); }
			Send("FixedUpdate");
			foreach (var b in Behaviours()) if (b is NavMeshAgent agent && Alive(b)) agent.Move(Time.fixedDeltaTime);
			Send("Update");
			// OnAnimatorIK goes once per step, with layer 0, to every live behaviour on an object
			// with an Animator; Unity calls it for each layer that has an IK pass enabled.
			foreach (var b in Behaviours()) if (Alive(b) && b.GetComponent<Animator>() != null) Call(b, "OnAnimatorIK", 0);
			Send("LateUpdate");
			var due = destroyQueue.FindAll(d => d.Value <= Time.time + 0.0001f);
			destroyQueue.RemoveAll(d => d.Value <= Time.time + 0.0001f);
			foreach (var d in due) DestroyNow(d.Key);
			Input.EndFrame();
			Time.time += Time.fixedDeltaTime;
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				LoadScene(level);
			}
		}

		static List<Behaviour> Behaviours()
		{
			var list = new List<Behaviour>();
			foreach (var g in objects) if (g.live) foreach (var c in g.components) if (c is Behaviour b) list.Add(b);
			return list;
		}
		static bool Alive(Behaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.live; }
		static void Send(string message)
		{
			foreach (var b in Behaviours()) if (Alive(b) && (!(b is MonoBehaviour m) || m.started)) Call(b, message, null);
		}

		/// <summary>
		/// Nothing here sends OnDestroy, unlike Unity, which calls it on destroyed scripts that had
		/// been awake.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is Component c)
			{
				if (c is Behaviour b && b.enabled && c.gameObject.live) Call(c, "OnDisable", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			if (go.live) SendDisable(go);
			go.transform.parent = null;
			MarkDestroyed(go);
		}
		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (var c in go.components) c.destroyed = true;
			foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		// Awake, then OnEnable, for each component of an object that has become active, and its
		// active children.
		internal static void Activate(GameObject go)
		{
			if (building || !go.live) return;
			foreach (var c in go.components.ToArray()) Wake(c);
			foreach (var child in go.transform.children.ToArray()) if (child.gameObject.activeSelf) Activate(child.gameObject);
		}
		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			if (c is Behaviour b && b.enabled && !c.destroyed) Call(c, "OnEnable", null);
		}
		internal static void SendDisable(GameObject go)
		{
			if (!go.live) return;
			foreach (var c in go.components.ToArray()) if (c is Behaviour b && b.enabled && c.awoken) Call(c, "OnDisable", null);
			foreach (var child in go.transform.children.ToArray()) SendDisable(child.gameObject);
		}

		internal static void Call(Component target, string message, object value)
		{
			var key = (target.GetType(), message);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); method == null && t != null; t = t.BaseType)
					method = t.GetMethod(message, Members | BindingFlags.DeclaredOnly);
				methods[key] = method;
			}
			if (method == null) return;
			var parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { parameters[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameters[0].ParameterType) };
			try { method.Invoke(target, args); }
			catch (TargetInvocationException e) { Print("Exception in " + target.name + "." + message + ": " + e.InnerException); }
		}

		// Instantiate: the copy of a hierarchy, with every reference inside it pointing to its copy.
		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, kept = false };
			copy.active = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) copy.transform.SetParentQuiet(parent);
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and unserialized ones too, whereas
				// Unity's Instantiate copies only serialized fields and leaves the rest at their
				// initial values.
				var clone = (Component)typeof(object).GetMethod("MemberwiseClone", Members).Invoke(c, null);
				clone.gameObject = copy;
				clone.awoken = false;
				if (clone is MonoBehaviour m) m.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (var child in source.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}
		internal static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			if (!(copy is Component) || copy is Transform) return;
			for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(Members | BindingFlags.DeclaredOnly))
					f.SetValue(copy, RemapValue(f.GetValue(copy), map));
		}
		static object RemapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : value;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(RemapValue(item, map));
				return copy;
			}
			if (value is IDictionary dictionary)
			{
				var copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry e in dictionary) copy[e.Key] = e.Value;
				return copy;
			}
			return value;
		}
	}
}
