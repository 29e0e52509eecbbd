// Stand-in for the Unity 4 engine (UnityEngine): not the engine itself. The frame loop, scene loading,
// messages, Application, Time, Debug and Resources. Engine is the host's
// part that Unity's surface lacks: registering scene builders, setting each frame's input, stepping a
// frame and keeping prefab objects out of the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static TextWriter Output = Console.Out;
		public static int ScreenWidth = 480, ScreenHeight = 800;
		public static string PersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d", "Game");
		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get; private set; }
		public static string SceneName { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string pendingScene;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The scene's objects, children included, in the order they were made.
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		public static void Register (string scene, Action build) { scenes[scene] = build; }

		internal static bool HasScene (string scene) { return scenes.ContainsKey(scene); }

		// Loads a scene now: every object whose root was not kept by DontDestroyOnLoad goes.
		public static void Load (string scene) {
			foreach (GameObject o in objects.ToArray()) {
				if (!o.destroyed && !Root(o).keepOnLoad) DestroyNow(o);
			}
			SceneName = scene;
			Output.WriteLine("LoadLevel: " + scene);
			scenes[scene]();
		}

		// An object kept out of the scene, as a prefab asset is: it gets no messages until cloned.
		public static GameObject Prefab (string name) { return new GameObject(name, true); }

		// Where the mouse is this frame and whether button 0 is held; a press or release lasts one frame.
		public static void Mouse (Vector3 position, bool pressed) {
			Input.mouse = position;
			Input.mouseDown = pressed && !Input.mouseHeld;
			Input.mouseUp = !pressed && Input.mouseHeld;
			Input.mouseHeld = pressed;
		}

		public static void Touches (params Touch[] touches) { Input.frameTouches = touches; }

		public static void Key (KeyCode key) { Input.keysDown.Add(key); }

		public static void Step () {
			FrameCount++;
			for (int pass = 0; pass < 10; pass++) {
				List<MonoBehaviour> starting = Scripts().Where(b => !b.started && Runs(b)).ToList();
				if (starting.Count == 0) break;
				foreach (MonoBehaviour b in starting) {
					if (b.started || !Runs(b)) continue;
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in Scripts()) {
				if (b.started && Runs(b)) Call(b, "FixedUpdate", null);
			}
			Physics2D.Step();
			foreach (MonoBehaviour b in Scripts()) {
				if (b.started && Runs(b)) Call(b, "Update", null);
			}
			foreach (Object o in destroyQueue.ToArray()) {
				if (o is GameObject) {
					DestroyNow((GameObject)o);
				} else if (o is Component) {
					o.destroyed = true;
					((Component)o).owner.components.Remove((Component)o);
				}
			}
			destroyQueue.Clear();
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
			Input.EndFrame();
		}

		// Clears the whole world, kept objects too, as a fresh start of the program would.
		public static void Reset () {
			foreach (GameObject o in objects.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			pendingScene = null;
			SceneName = null;
			FrameCount = 0;
			QuitRequested = false;
			Mouse(new Vector3(), false);
			Input.EndFrame();
			Physics2D.Reset();
		}

		static IEnumerable<MonoBehaviour> Scripts () {
			return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool Runs (MonoBehaviour b) {
			return !b.destroyed && !b.gameObject.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static GameObject Root (GameObject o) {
			Transform t = o.transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		static void DestroyNow (GameObject o) {
			if (o.destroyed) return;
			foreach (Transform child in o.transform.children.ToArray()) DestroyNow(child.gameObject);
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			o.transform.parent = null;
			objects.Remove(o);
		}

		internal static void Write (string line) { Output.WriteLine(line); }

		// Calls the named method on every script of the object, private ones too; false when none has it.
		internal static bool Send (GameObject o, string method, object value) {
			bool received = false;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray()) {
				if (!b.destroyed) received |= Call(b, method, value);
			}
			return received;
		}

		// An exception in a script is logged and the frame goes on.
		static bool Call (MonoBehaviour b, string name, object value) {
			MethodInfo method;
			if (!methods.TryGetValue((b.GetType(), name), out method)) {
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(b.GetType(), name)] = method;
			}
			if (method == null) return false;
			try {
				method.Invoke(b, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Write(inner.GetType().Name + ": " + inner.Message + " (in " + b.GetType().Name + "." + name + ")");
			}
			return true;
		}

		internal static void AwakeAll (GameObject o) {
			if (o.prefab || o.destroyed || !o.activeInHierarchy) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray()) {
				if (b.awoken) continue;
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (Transform child in o.transform.children.ToArray()) AwakeAll(child.gameObject);
		}

		// A scene's scripts come with their serialized fields filled: empty strings, arrays and lists.
		internal static void FillSerializedDefaults (Component c) {
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsInitOnly || f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) {
					f.SetValue(c, string.Empty);
				} else if (f.FieldType.IsArray) {
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				} else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) {
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
		}

		// Instantiate: the whole object with its children and components, serialized fields copied and
		// references inside it pointing into the copy; Awake runs once the copy is complete.
		internal static Object Clone (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject copy = CloneObject(source, null, map, made);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray()) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject o in made) {
				o.prefab = false;
				objects.Add(o);
			}
			AwakeAll(copy);
			return map[original];
		}

		static GameObject CloneObject (GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made) {
			GameObject copy = new GameObject(source.name, true);
			copy.tag = source.tag;
			copy.active = source.active;
			made.Add(copy);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.ToArray()) {
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			}
			foreach (Transform child in source.transform.children.ToArray()) CloneObject(child.gameObject, copy.transform, map, made);
			return copy;
		}

		// Engine components copy their whole state; scripts their public fields, as Unity serializes them.
		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || (!engineType && !f.IsPublic)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object asset = value as Object;
			Object mapped;
			if (asset != null) return map.TryGetValue(asset, out mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null) {
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	public static class Application {
		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
		public static string loadedLevelName { get { return Engine.SceneName; } }

		// The load takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			if (Engine.HasScene(name)) {
				Engine.pendingScene = name;
			} else {
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			}
		}

		public static void Quit () {
			Engine.QuitRequested = true;
			Engine.Write("Quit");
		}

		public static void OpenURL (string url) { Engine.Write("OpenURL: " + url); }
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Engine.FrameCount * deltaTime; } }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError (object message) { Log(message); }
		public static void LogError (object message, Object context) { Log(message); }
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	// Assets come from the Resources folder beside the program: a PNG sheet gives one sprite per square
	// cell as tall as the image, a WAV an audio clip with its length, a text file a text asset.
	public static class Resources {
		static readonly Dictionary<string, Object[]> loaded = new Dictionary<string, Object[]>();

		public static T Load<T> (string path) where T : Object { return LoadAll<T>(path).FirstOrDefault(); }

		public static T[] LoadAll<T> (string path) where T : Object {
			Object[] assets;
			if (!loaded.TryGetValue(path, out assets)) {
				assets = Read(Path.Combine(AppContext.BaseDirectory, "Resources", path));
				loaded[path] = assets;
			}
			return assets.OfType<T>().ToArray();
		}

		static Object[] Read (string file) {
			string name = Path.GetFileName(file);
			if (File.Exists(file + ".txt")) return new Object[] { new TextAsset(name, File.ReadAllText(file + ".txt")) };
			if (File.Exists(file + ".png")) {
				byte[] png = File.ReadAllBytes(file + ".png");
				int cells = Math.Max(1, BigEndian(png, 16) / BigEndian(png, 20));
				return Enumerable.Range(0, cells).Select(i => (Object)new Sprite(cells == 1 ? name : name + "_" + i)).ToArray();
			}
			if (File.Exists(file + ".wav")) {
				byte[] wav = File.ReadAllBytes(file + ".wav");
				int byteRate = 0, dataSize = 0;
				for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4)) {
					string chunk = System.Text.Encoding.ASCII.GetString(wav, at, 4);
					if (chunk == "fmt ") byteRate = BitConverter.ToInt32(wav, at + 16);
					if (chunk == "data") dataSize = BitConverter.ToInt32(wav, at + 4);
				}
				return new Object[] { new AudioClip(name, byteRate == 0 ? 0f : (float)dataSize / byteRate) };
			}
			return new Object[0];
		}

		static int BigEndian (byte[] bytes, int at) {
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}
}
