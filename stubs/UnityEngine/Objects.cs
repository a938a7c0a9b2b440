// Stand-in for the game engine: scene objects, their components and assets. No renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
		}

		static GameObject Copy(GameObject source, Transform parent) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Skip(1)) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				k.awake = k.started = false;
				copy.components.Add(k);
			}
			foreach (Transform child in source.transform) Copy(child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy(Object o) => Destroy(o, 0);
		public static void Destroy(Object o, float t) => Engine.Destroy(o as GameObject ?? ((Component)o).gameObject, t);

		public static Object[] FindObjectsOfType(Type type) {
			Object[] found = Engine.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		public GameObject(string name = "GameObject") {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake, started;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public AudioSource audio => GetComponent<AudioSource>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public void SendMessage(string method) => Engine.Send(gameObject, method);
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion local = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Quaternion localRotation { get => local; set => local = value.normalized; }
		public Vector3 position {
			get => parent ? parent.TransformPoint(localPosition) : localPosition;
			set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation {
			get => parent ? parent.rotation * local : local;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value.normalized : value;
		}
		public Vector3 localEulerAngles { get => local.eulerAngles; set => local = Quaternion.Euler(value); }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void Rotate(Vector3 euler) => localRotation = local * Quaternion.Euler(euler);
		public Vector3 TransformPoint(Vector3 p) => position + rotation * p;
		public Vector3 InverseTransformPoint(Vector3 p) => Quaternion.Inverse(rotation) * (p - position);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public override string ToString() => $"camera {(enabled ? "on" : "off")} fov {fieldOfView:0.##}";
		public static Camera main => (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).tag == "MainCamera");
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		public Vector3 size = new Vector3(1, 1, 1);
		public Bounds bounds => new Bounds(transform.position, size);
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Collision {
		public Collider collider;
		public Transform transform => collider.transform;
		public Collision(Collider collider) { this.collider = collider; }
	}

	public class Rigidbody : Component { }

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
	}

	public class Material : Object {
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(string name) { this.name = name; }
		public void SetVector(string property, Vector4 v) => values[property] = v;
		public void SetFloat(string property, float f) => values[property] = f;
		public Vector4 GetVector(string property) => values.TryGetValue(property, out object v) ? (Vector4)v : default;
		public float GetFloat(string property) => values.TryGetValue(property, out object v) ? (float)v : 0;
		public override string ToString() => name + string.Concat(values.Select(v => $" {v.Key}={(v.Value is float f ? f.ToString("0.##") : v.Value)}"));
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		Color32[] pixels;
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}
		// Row by row from the bottom.
		public void SetPixels32(Color32[] colors) => pixels = (Color32[])colors.Clone();
		public Color32[] GetPixels32() => (Color32[])pixels.Clone();

		public Color GetPixelBilinear(float u, float v) {
			float fx = Wrap(u) * width - 0.5f, fy = Wrap(v) * height - 0.5f;
			int x = (int)Math.Floor(fx), y = (int)Math.Floor(fy);
			float tx = fx - x, ty = fy - y;
			Color a = Lerp(At(x, y), At(x + 1, y), tx), b = Lerp(At(x, y + 1), At(x + 1, y + 1), tx);
			return Lerp(a, b, ty);
		}

		static float Wrap(float f) => f - (float)Math.Floor(f);
		Color At(int x, int y) => pixels[((y % height + height) % height) * width + (x % width + width) % width];
		static Color Lerp(Color a, Color b, float t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public float volume = 1, pitch = 1;
		public AudioClip lastShot;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale) => lastShot = clip;
		public override string ToString() => $"sound {(isPlaying ? "playing" : "stopped")} volume {volume:0.##} pitch {pitch:0.##}";
	}
}
