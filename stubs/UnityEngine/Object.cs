// Stand-in for Unity 4's engine (not Unity): objects, components and behaviours as the game's
// scripts use them, run frame by frame by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy (Object obj)
		{
			Host.destroyed.Add (obj);
		}

		// Copies a game object (a prefab too) into the scene with its components and their fields.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components) {
				if (component is Transform)
					continue;
				var clone = component.Copy ();
				clone.owner = copy;
				copy.components.Add (clone);
			}
			foreach (var component in copy.components)
				Host.Awaken (component);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal readonly bool prefab;
		internal bool destroyed;

		public GameObject (string name) : this (name, false)
		{
		}

		internal GameObject (string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			AddComponent<Transform> ();
			if (!prefab)
				Host.objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }

		// Unity's serializer gives every GUIStyle field an instance; missing art gets a blank
		// placeholder named after its field.
		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T ();
			component.owner = this;
			foreach (var field in typeof(T).GetFields ()) {
				if (field.GetValue (component) != null)
					continue;
				if (field.FieldType == typeof(Texture))
					field.SetValue (component, new Texture { name = field.Name });
				if (field.FieldType == typeof(AudioClip))
					field.SetValue (component, new AudioClip { name = field.Name });
				if (field.FieldType == typeof(GUIStyle))
					field.SetValue (component, new GUIStyle { name = field.Name });
			}
			components.Add (component);
			if (component is Terrain)
				Terrain.activeTerrain = component as Terrain;
			if (!prefab)
				Host.Awaken (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (var component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		// Calls the named method on every behaviour of this object, as physics does for collisions.
		public void SendMessage (string methodName, object value)
		{
			foreach (var behaviour in components.ToArray ())
				if (behaviour is MonoBehaviour)
					((MonoBehaviour)behaviour).Call (methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		internal Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal bool started;

		// Runs to the first yield at once; Host resumes it in later frames.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Step ();
			if (!coroutine.done)
				Host.coroutines.Add (coroutine);
			return coroutine;
		}

		// Awake, Start, Update, OnGUI and the physics messages are private methods found by name.
		internal void Call (string methodName, object value = null)
		{
			var key = (GetType (), methodName);
			MethodInfo method;
			if (!methods.TryGetValue (key, out method))
				methods [key] = method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float resumeAt;
		internal bool done;

		// Goes on to the next yield; a wait counts in scaled time, anything else waits a frame.
		internal void Step ()
		{
			done = !routine.MoveNext ();
			var wait = done ? null : routine.Current as WaitForSeconds;
			frame = Host.frame;
			resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collision (GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	// Logs what the player hears: one-shot sounds, and the source's own clip started and stopped.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip clip)
		{
			Host.log.Add ("sound " + clip.name);
		}

		public void PlayOneShot (AudioClip clip, float volume)
		{
			PlayOneShot (clip);
		}

		public void Play ()
		{
			isPlaying = true;
			Host.log.Add ("play " + name);
		}

		public void Stop ()
		{
			if (isPlaying)
				Host.log.Add ("stop " + name);
			isPlaying = false;
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play (string animation)
		{
			if (playing != animation)
				Host.log.Add (name + " plays " + animation);
			playing = animation;
			return true;
		}

		public bool IsPlaying (string animation)
		{
			return playing == animation;
		}
	}

	// A flat terrain.
	public class Terrain : Component
	{
		public static Terrain activeTerrain;

		public float SampleHeight (Vector3 worldPosition)
		{
			return 0;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.log.Add (message.ToString ());
		}
	}
}
