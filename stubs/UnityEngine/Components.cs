// Stand-in for the Unity 4 engine (UnityEngine): not the engine itself. The built-in components and
// assets that the game's scripts and the host example use. There is no renderer: renderers only
// hold what would show, for the host's `look`.
using System;
using System.Linq;

namespace UnityEngine {

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Rigidbody2D : Component {
		public Vector2 velocity { get; set; }
		public bool isKinematic { get; set; }
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;

		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float distance;
			if (!enabled || destroyed || !gameObject.activeInHierarchy || !Intersect(ray, out distance) || distance > maxDistance) {
				return false;
			}
			hitInfo.distance = distance;
			hitInfo.collider = this;
			return true;
		}

		/// <summary>
		/// Every collider but BoxCollider keeps this version, so in this stub Raycast never hits
		/// it, unlike Unity, where sphere, capsule and mesh colliders are hit too.
		/// </summary>
		internal virtual bool Intersect (Ray ray, out float distance) {
			distance = 0f;
			return false;
		}
	}

	// An axis-aligned box round the object's position (rotation and scale are not modelled).
	public class BoxCollider : Collider {
		/// <summary>
		/// The box is always centred on the transform's position here, unlike Unity's BoxCollider,
		/// whose center property can offset it.
		/// </summary>
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

		internal override bool Intersect (Ray ray, out float distance) {
			Vector3 c = transform.position;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] low = { c.x - size.x / 2f, c.y - size.y / 2f, c.z - size.z / 2f };
			float[] high = { c.x + size.x / 2f, c.y + size.y / 2f, c.z + size.z / 2f };
			float near = 0f, far = float.MaxValue;
			distance = 0f;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(direction[i]) < 1e-9f) {
					if (origin[i] < low[i] || origin[i] > high[i]) return false;
					continue;
				}
				float t1 = (low[i] - origin[i]) / direction[i];
				float t2 = (high[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
	}

	public class CircleCollider2D : Collider2D {
		public float radius { get; set; } = 0.5f;
	}

	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text { get; set; } = string.Empty;
	}

	public class Camera : Behaviour {
		public float orthographicSize { get; set; } = 5f;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; }
		public int pixelWidth { get { return Engine.ScreenWidth; } }
		public int pixelHeight { get { return Engine.ScreenHeight; } }

		// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main {
			get {
				return Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy && o.tag == "MainCamera")
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		// Orthographic: the ray starts on the camera's plane and looks along its forward axis.
		public Ray ScreenPointToRay (Vector3 position) {
			float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
			Vector3 local = new Vector3((position.x / pixelWidth * 2f - 1f) * halfWidth, (position.y / pixelHeight * 2f - 1f) * halfHeight, 0f);
			return new Ray(transform.position + transform.rotation * local, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / halfWidth + 1f) / 2f * pixelWidth, (local.y / halfHeight + 1f) / 2f * pixelHeight, local.z);
		}
	}

	public class AudioSource : Behaviour {
		[NonSerialized] float startedAt;
		[NonSerialized] bool playing;

		public AudioClip clip { get; set; }

		public bool isPlaying { get { return playing && clip != null && Time.time - startedAt < clip.length; } }

		/// <summary>
		/// Play makes no sound in this stub, unlike Unity. It only records the start time, so
		/// isPlaying stays true for the clip's length in game time, at 0.02 s a frame.
		/// </summary>
		public void Play () {
			playing = true;
			startedAt = Time.time;
		}
	}

	// Its position is in viewport units (0 to 1) and pixelInset is in pixels, as in Unity.
	public class GUITexture : Behaviour {
		public Rect pixelInset { get; set; }

		public bool HitTest (Vector3 screenPosition) {
			Rect inset = pixelInset;
			Rect area = new Rect(transform.position.x * Engine.ScreenWidth + inset.x, transform.position.y * Engine.ScreenHeight + inset.y, inset.width, inset.height);
			return area.Contains(screenPosition);
		}
	}

	public sealed class Sprite : Object {
		internal Sprite (string name) { this.name = name; }
	}

	public sealed class AudioClip : Object {
		internal AudioClip (string name, float length) { this.name = name; this.length = length; }

		public float length { get; private set; }
	}

	public class TextAsset : Object {
		internal TextAsset (string name, string text) { this.name = name; this.text = text; }

		public string text { get; private set; }
	}
}
