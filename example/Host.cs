// Does Unity's part as the host of Space Axe: starts a level, reads input commands, runs frames and prints.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Drives the engine from standard input: each line is one command, run by Run, until input ends or
/// a frame sets Engine.quit.
/// </summary>
public static class Host {
	// dotnet run --project example -- [LEVEL [PLATFORM]]
	public static void Main(string[] args) {
		if(args.Length > 1) {
			// Parsed without regard to case; a name that is not in Game.Platform makes Enum.Parse
			// throw before any level loads.
			Game.platform = (Game.Platform)Enum.Parse(typeof(Game.Platform), args[1], true);
			Game.platformName = Game.platform.ToString().ToLower();
		}
		Start(args.Length > 0 ? args[0] : "splash");
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	public static void Start(string level) {
		Levels.Register();
		Engine.Reset();
		Engine.Load(level);
	}

	public static void Run(string line) {
		// At most two parts: the command word and the rest kept whole, so "type hello world" gives
		// arg "hello world"; unknown commands are ignored.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch(words[0]) {
			case "press":
			case "key":
				// Two frames, so the button is held in one frame and released in the next.
				Engine.Hold(arg, true);
				Engine.Frame();
				Engine.Hold(arg, false);
				Engine.Frame();
				break;
			case "hold":
				Engine.Hold(arg, true);
				break;
			case "release":
				Engine.Hold(arg, false);
				break;
			case "axis":
				string[] axis = arg.Split(' ');
				Engine.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
				break;
			case "type":
				Engine.typed += arg;
				break;
			case "joysticks":
				Engine.joysticks = int.Parse(arg);
				break;
			case "wait":
				// Seconds become frames, round(seconds / Time.deltaTime); zero or negative runs
				// none, and a quit stops early.
				for(int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Time.deltaTime); frames > 0 && !Engine.quit; frames--) {
					Engine.Frame();
				}
				break;
			case "show":
				foreach(GameObject o in Engine.objects) {
					if(o.transform.parent == null) {
						Show(o.transform, "");
					}
				}
				// Frame refills textFields during OnGUI, so this lists those of the latest frame.
				Engine.textFields.ForEach(text => Console.WriteLine("text field: " + text));
				break;
		}
		if(Engine.quit) {
			Console.WriteLine("quit");
		}
	}

	/// <summary>
	/// An inactive object is skipped with all its children; the position printed is the world one,
	/// the parents' local positions summed.
	/// </summary>
	static void Show(Transform t, string indent) {
		GameObject o = t.gameObject;
		if(!o.activeSelf) {
			return;
		}
		string line = indent + o.name + " at " + t.position + " scale " + t.localScale;
		if(o.GetComponent<TextMesh>()) {
			line += " text \"" + o.GetComponent<TextMesh>().text.Replace("\n", "\\n") + "\"";
		}
		if(o.GetComponent<Camera>()) {
			line += " size " + o.GetComponent<Camera>().orthographicSize.ToString("0.0", CultureInfo.InvariantCulture);
		}
		if(o.renderer) {
			line += (o.renderer.enabled ? "" : " hidden") + " material " + o.renderer.material;
		}
		Console.WriteLine(line);
		foreach(Transform child in t) {
			Show(child, indent + "  ");
		}
	}
}
