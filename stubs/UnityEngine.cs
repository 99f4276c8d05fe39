// A plain stand-in for the Unity engine: the members called, and a player loop the host drives frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

		public static void Reset()
		{
			scene.Clear();
			routines.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.quit = false;
		}

		// Destroys and a level load take effect at the end of the frame.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (string step in new[] { "Start", "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().ToList())
				{
					if (step != "Start" || !behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, step);
					}
				}
			}
			foreach (IEnumerator routine in routines.Where(r => Time.time >= r.Value).Select(r => r.Key).ToList())
			{
				Resume(routine);
			}
			scene.RemoveAll(o => Time.time >= o.destroyAt);
			Input.mouseUp = false;
			if (Application.pending >= 0)
			{
				scene.Clear();
				routines.Clear();
				Application.loadedLevel = Application.pending;
				Application.pending = -1;
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			routines.Remove(routine);
			if (routine.MoveNext())
			{
				routines[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f);
			}
		}

		internal static IEnumerable<T> Live<T>()
		{
			return scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Only GameObjects can be destroyed in this stub; any other Object fails the cast and
		/// throws, unlike Unity, which also destroys components and assets.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) => ((GameObject)obj).destroyAt = Math.Min(((GameObject)obj).destroyAt, Time.time + t);
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		internal float destroyAt = float.MaxValue;

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.scene.Add(this);
		}

		public bool activeSelf = true;
		public GameObject gameObject => this;
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// If no component has the method, this stub does nothing, unlike Unity, whose SendMessage
		/// by default logs an error when no receiver exists.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToList())
			{
				PlayerLoop.Call(component, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
		public void StartCoroutine(string methodName) => PlayerLoop.Resume((IEnumerator)PlayerLoop.Call(this, methodName));
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform
	{
		public Vector3 position;
		/// <summary>
		/// Up is fixed at world up in this stub, whereas Unity's Transform.up follows the object's
		/// rotation.
		/// </summary>
		public Vector3 up => new Vector3(0f, 1f, 0f);
	}

	public class Collider : Component { }

	public class Collision { public GameObject gameObject; }

	public enum ForceMode { Acceleration }

	public class Rigidbody : Component
	{
		public float drag;
		public Vector3 velocity;
		public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity = velocity + force * Time.deltaTime;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public class Camera : Component
	{
		/// <summary>
		/// The first live camera counts as main in this stub, whatever its tag; Unity takes the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => PlayerLoop.Live<Camera>().FirstOrDefault();
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
	}

	public struct Ray { public Vector3 origin; }

	public struct RaycastHit { public Collider collider; }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// This stub hits only a live collider placed exactly at the ray's origin, instead of
			// casting along the ray against collider shapes as Unity does.
			hit = new RaycastHit { collider = PlayerLoop.Live<Collider>().FirstOrDefault(c => c.transform.position.Equals(ray.origin)) };
			return hit.collider != null;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseUp;
		public static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetMouseButtonUp(int button) => mouseUp;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static string[] levels = new string[0];
		public static int loadedLevel;
		public static RuntimePlatform platform;
		public static bool quit;
		internal static int pending = -1;
		public static string loadedLevelName => levels[loadedLevel];
		public static void LoadLevel(int index) => pending = index;
		public static void LoadLevel(string name) => pending = Array.IndexOf(levels, name);
		public static void Quit() => quit = true;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int value ? value : defaultValue;
		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Time
	{
		public static float timeScale = 1f, deltaTime, time;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class ExecuteInEditMode : Attribute { }

	public class HideInInspector : Attribute { }

	public class Shader : Object { }

	public class Material : Object
	{
		public Shader shader;
		public Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) => this.shader = shader;
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetVector(string name, Vector2 value) => values[name] = value;
	}

	public class RenderTexture : Object
	{
		public RenderTexture drawnFrom;
		public Material drawnWith;
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.drawnFrom = source;
			dest.drawnWith = mat;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
