// Plain stand-in for the Unity 4 engine, which these machines lack: the player loop (Host), scene
// objects, assets, settings and input, with only the members that the scripts and the start use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host side of the player: the start registers the scenes and feeds each frame's input.
	public static class Host
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<IEnumerator> coroutines = new List<IEnumerator> ();
		public static string pending;
		public static bool quit;
		public static KeyCode key;
		public static Vector2? click;
		public static float wheel;

		// Runs one frame; returns whether it loaded a scene.
		public static bool Frame ()
		{
			var scripts = objects.SelectMany (o => o.scripts).ToList ();
			var waiting = coroutines.ToList ();
			foreach (var s in scripts.Where (s => !s.started)) {
				s.started = true;
				Call (s, "Start");
			}
			foreach (var s in scripts) Call (s, "Update");
			foreach (var c in waiting) if (!c.MoveNext ()) coroutines.Remove (c);
			GUI.Begin ();
			foreach (var s in scripts) Call (s, "OnGUI");
			key = KeyCode.None;
			click = null;
			wheel = 0;
			var scene = pending;
			if (scene == null) return false;
			pending = null;
			objects.Clear ();
			coroutines.Clear ();
			Console.WriteLine ("Scene " + scene);
			scenes[scene] ();
			return true;
		}

		static void Call (MonoBehaviour s, string name)
		{
			var m = s.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (s, null);
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		internal bool started;
		public AudioSource audio { get { return gameObject.audio; } }

		// Runs to the first yield at once; the player loop resumes it once a frame.
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) Host.coroutines.Add (routine);
		}
	}

	public class GameObject
	{
		public string name;
		public AudioSource audio;
		public MonoBehaviour[] scripts;

		public GameObject (string name, bool withAudio, params MonoBehaviour[] scripts)
		{
			this.name = name;
			this.scripts = scripts;
			if (withAudio) audio = new AudioSource { gameObject = this };
			foreach (var s in scripts) s.gameObject = this;
			Host.objects.Add (this);
		}

		public static GameObject Find (string name) { return Host.objects.Find (o => o.name == name); }

		public void SetActive (bool value) { Console.WriteLine (name + (value ? " shown" : " hidden")); }
	}

	public class AudioSource
	{
		public GameObject gameObject;
		bool muted;

		public bool mute {
			get { return muted; }
			set { muted = value; Console.WriteLine (gameObject.name + (value ? " muted" : " unmuted")); }
		}

		public void PlayOneShot (AudioClip clip) { Console.WriteLine (gameObject.name + " plays " + clip.name); }
	}

	// The art is blank: a texture is a name and a size.
	public class Texture { public string name; public int width, height; }
	public class AudioClip { public string name; }
	public class GUIStyle { public string name; }

	public static class Application
	{
		// Takes effect at the end of the frame, as in Unity.
		public static void LoadLevel (string name) { Host.pending = name; }
		public static void OpenURL (string url) { Console.WriteLine ("Open URL " + url); }

		public static void Quit ()
		{
			Host.quit = true;
			Console.WriteLine ("Quit");
		}
	}

	public static class Screen { public static int width, height; }

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Host.key == key; }
	}

	// Saved settings, kept in a file so that a later launch reads them.
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		public static void Open (string file)
		{
			path = file;
			values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
		}

		public static string GetString (string key) { return values.TryGetValue (key, out var v) ? v : ""; }
		public static int GetInt (string key) { return int.TryParse (GetString (key), out var i) ? i : 0; }
		public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }

		public static void SetString (string key, string value)
		{
			values[key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + "\t" + p.Value));
			Console.WriteLine ("PlayerPrefs " + key + " = " + value);
		}
	}
}
