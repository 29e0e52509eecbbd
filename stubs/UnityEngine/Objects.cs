// Stand-in for the Unity 4 engine (UnityEngine): not the engine itself. Objects, game objects,
// components and the transform hierarchy, with the Unity behaviour that the game's scripts rely on:
// a destroyed object equals null, Destroy waits for the end of the frame, SendMessage reaches private
// methods, Instantiate clones a whole object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class UnityException : Exception {
		public UnityException (string message) : base(message) { }
	}

	public class Object {
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string ownName = string.Empty;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return !(o == null); }

		/// <summary>
		/// This is plain reference equality, so a destroyed object's Equals(null) is false in this
		/// stub, unlike Unity, where Equals compares as == does and a destroyed object equals null.
		/// </summary>
		public override bool Equals (object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode () { return base.GetHashCode(); }

		public override string ToString () { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Clone(original, position, rotation);
		}

		public static Object Instantiate (Object original) {
			Transform source = original is GameObject ? ((GameObject)original).transform : ((Component)original).transform;
			return Engine.Clone(original, source.position, source.rotation);
		}

		public static void Destroy (Object obj) {
			if (obj != null) Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			Engine.Root(target is Component ? ((Component)target).gameObject : (GameObject)target).keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, keepOnLoad, active = true;
		readonly Transform ownTransform;

		public GameObject () : this("New Game Object") { }

		public GameObject (string name) : this(name, false) { }

		internal GameObject (string name, bool prefab) {
			this.name = name;
			this.prefab = prefab;
			tag = "Untagged";
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			if (!prefab) Engine.objects.Add(this);
		}

		/// <summary>
		/// Any string is taken as a tag here, unlike Unity, which throws a UnityException when the
		/// tag is not defined in the tag manager.
		/// </summary>
		public string tag { get; set; }
		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only Awake is sent, and only to scripts not yet awoken. Unlike Unity, this stub
			// never sends OnEnable or OnDisable.
			active = value;
			if (value) Engine.AwakeAll(this);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			Engine.FillSerializedDefaults(component);
			Engine.AwakeAll(this);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy && o.tag == tag).ToArray();
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			// Engine.Send skips only destroyed scripts, so an inactive object still receives the
			// message here, unlike Unity, which sends no messages to inactive objects.
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) {
				received |= Engine.Send(t.gameObject, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () where T : Component { return owner.GetComponent<T>(); }

		public Collider collider { get { return owner.collider; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
		public AudioSource audio { get { return owner.audio; } }
		public Camera camera { get { return owner.camera; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			owner.SendMessage(methodName, value, options);
		}

		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			owner.SendMessageUpwards(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;
	}

	public class Transform : Component {
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;
		Quaternion localTurn = Quaternion.identity;

		public Vector3 position {
			// No scale enters position here, unlike Unity, where a parent's scale also stretches
			// its children's positions.
			get { return parentTransform == null ? local : parentTransform.position + parentTransform.rotation * local; }
			set { local = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Quaternion rotation {
			get { return parentTransform == null ? localTurn : parentTransform.rotation * localTurn; }
			set { localTurn = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Quaternion localRotation { get { return localTurn; } set { localTurn = value; } }

		// As in Unity, a new parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform Find (string name) {
			Transform found = this;
			foreach (string part in name.Split('/')) {
				found = found.children.FirstOrDefault(c => c.name == part);
				if (found == null) return null;
			}
			return found;
		}

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
	}
}
