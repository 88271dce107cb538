// The start: does the Unity host's part. It creates the scenes as the game has them, runs the splash
// and the menu's first frame, then runs one frame a typed command and prints what happened.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	// Settings: screen width, screen height, SDK level, prefs file.
	public static void Main (string[] args)
	{
		string[] a = { "1920", "1200", "21", "prefs.txt" };
		args.CopyTo (a, 0);
		Launch (int.Parse (a[0]), int.Parse (a[1]), int.Parse (a[2]), a[3]);
		Run (Console.In);
	}

	public static void Launch (int width, int height, int sdkLevel, string prefs)
	{
		Screen.width = width;
		Screen.height = height;
		AndroidJNI.fields["android.os.Build$VERSION.SDK_INT"] = sdkLevel;
		PlayerPrefs.Open (prefs);
		Host.scenes["Splash"] = () => new GameObject ("Splash", false, new gotomain ());
		Host.scenes["Main Menu"] = MainMenuScene;
		// The game itself is not in this code.
		Host.scenes["Game Play"] = () => Console.WriteLine ("Game Play mode " + Constants.CURRENT_MODE);
		Host.quit = false;
		Host.pending = "Splash";
		while (Host.Frame ()) {
		}
	}

	static void MainMenuScene ()
	{
		var menu = new MainMenu ();
		foreach (var f in typeof (MainMenu).GetFields ()) {
			if (f.FieldType == typeof (Texture)) f.SetValue (menu, new Texture { name = f.Name });
			if (f.FieldType == typeof (GUIStyle)) f.SetValue (menu, new GUIStyle { name = f.Name });
			if (f.FieldType == typeof (AudioClip)) f.SetValue (menu, new AudioClip { name = f.Name });
		}
		menu.helpTex.width = 1040;
		menu.helpTex.height = 640;
		menu.help.width = 1010;
		menu.help.height = 1000;
		menu.objLoader = new GameObject ("Loader", false);
		new GameObject ("Menu", true, menu);
		new GameObject ("BgSound", true);
		new GameObject ("Ads", false, new UnityAdsManager ());
	}

	// Commands, one frame each: click X Y (screen pixels), back, scroll DY, an empty line; screen
	// prints what the last frame drew. Ends at Quit or at the end of input.
	public static void Run (TextReader input)
	{
		string line;
		while (!Host.quit && (line = input.ReadLine ()) != null) {
			var w = line.Split (' ');
			if (w[0] == "screen") {
				GUI.drawn.ForEach (Console.WriteLine);
				continue;
			}
			if (w[0] == "click") Host.click = new Vector2 (float.Parse (w[1]), float.Parse (w[2]));
			else if (w[0] == "back") Host.key = KeyCode.Escape;
			else if (w[0] == "scroll") Host.wheel = float.Parse (w[1]);
			else if (line != "") {
				Console.WriteLine ("Commands: click X Y, back, scroll DY, screen, an empty line");
				continue;
			}
			Host.Frame ();
		}
	}
}
