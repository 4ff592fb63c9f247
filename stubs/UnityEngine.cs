// Stand-in for the Unity engine (UnityEngine): not Unity. Only the members that src/ calls, and in place of
// Unity's player loop one call, Time.Step, by which the host makes a frame: it starts new components, moves the clock on
// and resumes the coroutines that are due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Here destruction happens at once: the components go, their coroutines go and OnDestroy
		/// is called; Unity defers destruction to the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			foreach (Component component in gameObject != null ? gameObject.components.ToArray () : new [] {(Component) obj}) {
				component.gameObject.components.Remove (component);
				MonoBehaviour.routines.RemoveAll (r => r.owner == component);
				component.Send ("OnDestroy");
			}
		}

		internal object Send (string method)
		{
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke (this, null);
		}
	}

	public class GameObject : Object
	{
		internal List <Component> components = new List <Component> ();

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent <Transform> ();
		}

		public bool activeSelf { get; private set; }

		public Transform transform { get; private set; }

		/// <summary>
		/// Only sets the flag, so coroutines go on running; Unity stops the coroutines of an object
		/// that is deactivated.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent <T> () where T : Component, new ()
		{
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			component.Send ("Awake");
			MonoBehaviour.starting.Add (component);
			return component;
		}

		public T GetComponent <T> () where T : Component
		{
			return components.OfType <T> ().FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent <T> () where T : Component
		{
			return gameObject.GetComponent <T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal class Routine
		{
			public Component owner;
			public string name;
			public IEnumerator body;
			public float until;
		}

		internal static List <Routine> routines = new List <Routine> ();
		internal static List <Component> starting = new List <Component> ();

		public void StartCoroutine (IEnumerator routine)
		{
			Start (new Routine { owner = this, body = routine });
		}

		public void StartCoroutine (string methodName)
		{
			Start (new Routine { owner = this, name = methodName, body = (IEnumerator) Send (methodName) });
		}

		public void StopCoroutine (string methodName)
		{
			routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		static void Start (Routine routine)
		{
			routines.Add (routine);
			Resume (routine);
		}

		internal static void Resume (Routine routine)
		{
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			// Anything but WaitForSeconds, a WWW or another coroutine included, waits just one
			// frame here; Unity waits until that download or coroutine finishes.
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Material : Object
	{
		private Dictionary <string, float> floats = new Dictionary <string, float> ();
		public Texture mainTexture;

		public void SetFloat (string name, float value)
		{
			floats [name] = value;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Mesh : Object
	{
		public Vector2 [] uv;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// The sound device's stand-in: it writes what it starts and stops.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("audio: plays " + clip.name + (loop ? ", looping" : ""));
		}

		public void Stop ()
		{
			isPlaying = false;
			Console.WriteLine ("audio: stops " + clip.name);
		}
	}

	public static class Resources
	{
		// A WAV file path.wav under Resources/ beside the program, as an AudioClip; null when there is none.
		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists (file)) {
				return null;
			}
			byte [] wav = File.ReadAllBytes (file);
			return new AudioClip { name = Path.GetFileName (path), length = (wav.Length - 44) / (float) BitConverter.ToInt32 (wav, 28) };
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("error: " + message);
		}
	}

	public class WWW : IDisposable
	{
		private byte [] bytes;

		public WWW (string url)
		{
			// The whole download finishes inside the constructor, and any failure just leaves no
			// bytes; Unity's WWW downloads in the background and reports failures through its
			// error property.
			try {
				Uri uri = new Uri (url);
				bytes = uri.IsFile ? File.ReadAllBytes (uri.LocalPath) : new HttpClient ().GetByteArrayAsync (uri).Result;
			}
			catch (Exception) {
			}
		}

		public Texture2D texture {
			// Any non-empty bytes give a new blank Texture2D, with no decoding; Unity decodes the
			// image data.
			get { return bytes == null || bytes.Length == 0 ? null : new Texture2D (); }
		}

		public void Dispose ()
		{
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Time
	{
		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		// The host's frame: Start() of the components added since the last frame, then the clock, then the coroutines.
		public static void Step (float seconds)
		{
			List <Component> starting = MonoBehaviour.starting.ToList ();
			MonoBehaviour.starting.Clear ();
			starting.ForEach (c => c.Send ("Start"));
			deltaTime = seconds;
			time += seconds;
			foreach (MonoBehaviour.Routine routine in MonoBehaviour.routines.ToArray ()) {
				if (MonoBehaviour.routines.Contains (routine) && time >= routine.until) {
					MonoBehaviour.Resume (routine);
				}
			}
		}
	}

	public static class Application
	{
		public static string persistentDataPath {
			get { return Directory.CreateDirectory (Path.Combine (AppContext.BaseDirectory, "persistent")).FullName; }
		}
	}
}
