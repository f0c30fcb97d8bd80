// Stand-in for the Unity engine, which can't be had here: game objects and the components that the
// game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Puts a copy of the prefab, with copies of its components, into the scene at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var prefab = (GameObject)original;
			var copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in prefab.components.Where(c => !(c is Transform)))
			{
				copy.AddComponent(c.Copy());
			}
			Host.Tell($"spawned {copy.name} at {position}");
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent(new Transform());
			Host.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		// Takes the component as the host made it, its fields set as the scene would hold them, and
		// wakes it.
		public T AddComponent<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			Host.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
		public Collider collider => gameObject.GetComponent<Collider>();

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * Vector3.forward;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);
	}

	public class Collider : Behaviour { }

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public void Play() => Host.Tell($"{gameObject.name} plays its audio");
		public void PlayOneShot(AudioClip clip) => Host.Tell($"sound {clip.name}");
	}

	// Keeps the clip last started and how often it was (re)started, in place of animating.
	public class Animation : Behaviour
	{
		public string playing;
		public int starts;

		public void Play(string clip)
		{
			playing = clip;
			starts++;
		}
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class GUIStyle
	{
		public string name;
	}
}
