// Stand-in for the Unity engine (UnityEngine): objects, components and the scripts' base class.
// Only the members the scripts call, plus the few the engine's part (Engine.cs) needs to build a
// level: SetActive, Transform.parent and AddComponent<T>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.destroyed = true;
				Engine.objects.Remove(gameObject);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		/// <summary>The delay is in game time.</summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.Later(t, () => Destroy(obj));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>This object and those under it, active ones only.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && o.IsUnder(this))
				.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		bool IsUnder(GameObject ancestor)
		{
			return this == ancestor || (transform.parent != null && transform.parent.gameObject.IsUnder(ancestor));
		}

		/// <summary>Calls the named method, private ones too, on each script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>()
		{
			return gameObject.components.OfType<T>().FirstOrDefault();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>Calls the named method once that much game time has passed.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Later(time, () => Call(methodName));
		}

		/// <summary>Runs the routine up to its first yield now, and each later step once its WaitForSeconds has passed.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
		}

		internal void Call(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>Only groups objects, for activeInHierarchy and GetComponentsInChildren; positions stay world ones.</summary>
		public Transform parent;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		/// <summary>Along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void LookAt(Transform target)
		{
			forward = target.position - position;
		}

		public Vector3 TransformDirection(float x, float y, float z)
		{
			return rotation * new Vector3(x, y, z);
		}
	}

	/// <summary>No physics: the body's position is its transform's.</summary>
	public class Rigidbody : Component
	{
		public Vector3 position { get { return transform.position; } }

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}
	}

	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain { get; internal set; }
		/// <summary>Set by the scene: the stand-in's terrain is flat.</summary>
		public float height;

		public Terrain()
		{
			activeTerrain = this;
		}

		public float SampleHeight(Vector3 worldPosition)
		{
			return height;
		}
	}

	public class CapsuleCollider : Component
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>No sound device: Play does nothing.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float minDistance = 1;

		public void Play()
		{
		}
	}

	public class Texture : Object
	{
	}
}
