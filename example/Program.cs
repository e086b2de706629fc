/*
 * Drives the scenes from a console. Main takes the server address and the scene from the
 * arguments, hands Scenes.Build to EngineHost, loads the scene and runs two frames, then reads
 * commands from standard input. Run handles each command, and most commands end with one more
 * frame so that their effects settle. The frame, show and unknown commands return without it. Find
 * and Show look up and print GameObjects by path.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene named on the command line (GameHall by default) and reads typed
/// commands (frame, send, tap, gui, key, load, show) from standard input until it ends.
/// Server address: --server URL or GAME_SERVER, default the game server stand-in on 127.0.0.1:8080.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		int at = Array.IndexOf (args, "--server");
		// A --server followed by a value wins. A trailing --server with no value falls back to
		// GAME_SERVER, then to the current default.
		Scenes.ServerUrl = at >= 0 && at + 1 < args.Length ? args [at + 1]
			: Environment.GetEnvironmentVariable ("GAME_SERVER") ?? Scenes.ServerUrl;
		string scene = args.Where ((a, i) => !a.StartsWith ("--") && (i == 0 || args [i - 1] != "--server")).FirstOrDefault () ?? "GameHall";
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.LoadScene (scene);
		EngineHost.Frame (2);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0 || line.TrimStart ().StartsWith ("#"))
				continue;
			Console.WriteLine ("> " + line);
			try {
				// Splitting into at most four words keeps spaces in the last one, so "send A/B Set
				// hello world" passes "hello world".
				Run (line.Trim ().Split (' ', 4, StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	static void Run (string[] w)
	{
		switch (w [0]) {
		case "frame":
			// Frames take a little real time, so that server replies can arrive meanwhile.
			for (int i = w.Length > 1 ? int.Parse (w [1]) : 1; i > 0; i--) {
				EngineHost.Frame ();
				System.Threading.Thread.Sleep (5);
			}
			return;
		case "send":
			Find (w [1]).SendMessage (w [2], w.Length > 3 ? Argument (w [3]) : null, SendMessageOptions.DontRequireReceiver);
			break;
		case "tap":
			Find (w [1]).SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
			break;
		case "gui":
			EngineHost.ClickGui (string.Join (" ", w.Skip (1)));
			break;
		case "key":
			EngineHost.PressKey (Enum.Parse<KeyCode> (w [1]));
			break;
		case "load":
			EngineHost.LoadScene (w [1]);
			break;
		case "show":
			if (w.Length > 1)
				Show (Find (w [1]), "");
			else
				foreach (GameObject root in EngineHost.Roots)
					Show (root, "");
			return;
		default:
			Console.WriteLine ("commands: frame [n] | send <path> <Method> [arg] | tap <path> | gui <text> | key <KeyCode> | load <scene> | show [path]");
			return;
		}
		EngineHost.Frame ();
	}

	static object Argument (string text)
	{
		int number;
		// "5" is passed as the int 5, while "5x" stays a string.
		return int.TryParse (text, out number) ? (object)number : text;
	}

	static GameObject Find (string path)
	{
		GameObject go = GameObject.Find (path);
		if (go == null)
			throw new ArgumentException ("no object " + path);
		return go;
	}

	static void Show (GameObject go, string indent)
	{
		string line = indent + go.name + (go.activeSelf ? "" : " (inactive)") + ": "
			+ string.Join (", ", go.GetComponents<Component> ().Where (c => !(c is Transform)).Select (c => c.GetType ().Name + (c is Behaviour b && !b.enabled ? " (off)" : "")));
		UILabel label = go.GetComponent<UILabel> ();
		if (label != null)
			line += " text=\"" + label.text + "\"";
		UISprite sprite = go.GetComponent<UISprite> ();
		if (sprite != null)
			line += " sprite=" + sprite.spriteName;
		Console.WriteLine (line);
		for (int i = 0; i < go.transform.childCount; i++)
			Show (go.transform.GetChild (i).gameObject, indent + "  ");
	}
}
