// Stand-in for Unity's UnityEngine, the engine, which can't be had here: a plain scene of named
// objects with their components, the maths types and the player loop. It draws nothing and plays
// nothing. Only the members that the project calls, and PlayerLoop, the host's side of the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// The object and its children leave the scene.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			if(obj == null) return;
			obj.transform.parent = null;
			GameObject.__scene.Remove(obj);
			foreach(Transform child in obj.transform.__children.ToArray())
			{
				Destroy(child.gameObject);
			}
		}

		/// <summary>
		/// Active objects only, and the components on them.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach(GameObject obj in GameObject.__scene)
			{
				if(!obj.activeInHierarchy) continue;
				if(obj is T) found.Add(obj as T);
				foreach(Component component in obj.__components)
				{
					if(component is T) found.Add(component as T);
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> __scene = new List<GameObject>();
		internal List<Component> __components = new List<Component>();
		private bool __active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			__scene.Add(this);
		}

		public bool activeSelf { get { return this.__active; } }

		internal bool activeInHierarchy
		{
			get { return this.__active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			this.__active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.__components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in this.__components)
			{
				if(component is T) return component as T;
			}
			return null;
		}

		/// <summary>
		/// Itself first, then its children; as in the engine, only active objects are searched.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			if(!this.activeInHierarchy) return null;
			T found = this.GetComponent<T>();
			foreach(Transform child in this.transform.__children)
			{
				if(found == null) found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>
		/// Active objects only.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach(GameObject obj in __scene)
			{
				if(obj.name == name && obj.activeInHierarchy) return obj;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return this.gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool __started;
	}

	/// <summary>
	/// Moving a transform moves its children with it; rotation turns nothing else.
	/// </summary>
	public class Transform : Component
	{
		private Vector3 __position;
		private Transform __parent;
		internal List<Transform> __children = new List<Transform>();
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);

		public Vector3 position
		{
			get { return this.__position; }
			set
			{
				Vector3 shift = value - this.__position;
				this.__position = value;
				foreach(Transform child in this.__children)
				{
					child.position = child.position + shift;
				}
			}
		}

		public Transform parent
		{
			get { return this.__parent; }
			set
			{
				if(this.__parent != null) this.__parent.__children.Remove(this);
				this.__parent = value;
				if(value != null) value.__children.Add(this);
			}
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		/// <summary>
		/// Degrees, turned about z, then x, then y, as the engine does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double rad = Math.PI / 360.0;
			double cx = Math.Cos(x * rad), sx = Math.Sin(x * rad);
			double cy = Math.Cos(y * rad), sy = Math.Sin(y * rad);
			double cz = Math.Cos(z * rad), sz = Math.Sin(z * rad);
			Quaternion q = new Quaternion();
			q.x = (float)(cy * sx * cz + sy * cx * sz);
			q.y = (float)(sy * cx * cz - cy * sx * sz);
			q.z = (float)(cy * cx * sz - sy * sx * cz);
			q.w = (float)(cy * cx * cz + sy * sx * sz);
			return q;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Event
	{
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class Time
	{
		public static float deltaTime;
		public static int frameCount;
	}

	public enum KeyCode
	{
		Space
	}

	public class Input
	{
		/// <summary>
		/// True in the frame that the key was pressed in.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return PlayerLoop.__keys.Contains(key);
		}
	}

	/// <summary>
	/// A sound device is not rebuilt: a clip is a name and no samples.
	/// </summary>
	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}
	}

	/// <summary>
	/// Plays nothing: it keeps, in played, what it was asked to play.
	/// </summary>
	public class AudioSource : Component
	{
		public static List<AudioClip> played = new List<AudioClip>();

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			played.Add(clip);
		}
	}

	/// <summary>
	/// Not the engine's API: the host's side of the engine. runFrame runs one frame of the player
	/// loop; clearScene empties the scene for a new run.
	/// </summary>
	public class PlayerLoop
	{
		internal static List<KeyCode> __keys = new List<KeyCode>();

		/// <summary>
		/// Calls a script's own Start once and its Update every frame, on every MonoBehaviour of
		/// every active object that was in the scene when the frame began.
		/// </summary>
		public static void runFrame(float deltaTime, params KeyCode[] keys)
		{
			Time.deltaTime = deltaTime;
			Time.frameCount++;
			__keys = new List<KeyCode>(keys);
			foreach(GameObject obj in GameObject.__scene.ToArray())
			{
				foreach(Component component in obj.__components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if(behaviour == null || !obj.activeInHierarchy || !GameObject.__scene.Contains(obj)) continue;
					if(!behaviour.__started)
					{
						behaviour.__started = true;
						call(behaviour, "Start");
					}
					call(behaviour, "Update");
				}
			}
			__keys.Clear();
		}

		public static void clearScene()
		{
			GameObject.__scene.Clear();
		}

		private static void call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(info != null) info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
