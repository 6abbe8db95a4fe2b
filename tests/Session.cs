// Runs the game as the example does: a new run from a level, input lines typed, frames run; and looks at the result.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Session {
	static readonly string data = Path.Combine(Path.GetTempPath(), "space-axe-tests-" + Guid.NewGuid());
	protected StringWriter output;

	static Session() {
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
	}

	// a new run of the game, as after a start of the program
	protected void Play(string level, params string[] lines) {
		Console.SetOut(output = new StringWriter());
		Game.platform = Game.Platform.GameStick;
		Game.isPaused = false;
		FieldInfo selected = typeof(MainMenuController).GetField("selected", BindingFlags.NonPublic | BindingFlags.Static);
		selected.SetValue(null, Enum.Parse(selected.FieldType, "None"));
		Host.Start(level);
		Run(lines);
	}

	protected void Run(params string[] lines) {
		foreach(string line in lines) {
			Host.Run(line);
		}
	}

	protected bool Printed(string text) {
		return output.ToString().Contains(text);
	}

	protected static T Field<T>(object o, string name) {
		return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	protected static Material Look(string name) {
		return GameObject.Find(name).renderer.material;
	}
}
