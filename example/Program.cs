// The start: does Unity's part. It hands the scene builder to the engine stand-in, loads scene 0 and
// reads commands, one a line, from standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Engine.Begin (Scenes.Build);
		string line;
		while ((line = Console.ReadLine ()) != null) Run (line);
	}

	/// <summary>Runs one command; what goes wrong is printed and the game goes on.</summary>
	public static void Run (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2) return;
		if (words[0] == "wait") Engine.Run (Number (words[1]));
		else Engine.Frame (() => {
			try {
				Do (words);
			} catch (Exception e) {
				Console.WriteLine ((e.InnerException ?? e).Message);
			}
		});
	}

	static void Do (string[] words) {
		switch (words[0]) {
		case "input":
			if (words[1] == "Tilt") Input.acceleration = new Vector3 (Number (words[2]), 0, 0);
			else Input.axes[words[1]] = Number (words[2]);
			return;
		case "set":
			Find (words[1]).GetComponent<Slider> ().value = Number (words[2]);
			return;
		case "show":
			var shown = Engine.objects.FirstOrDefault (o => o.name == words[1]) ?? throw new Exception ("no object " + words[1]);
			Console.WriteLine ($"{shown.name} active={shown.activeSelf} position={shown.transform.position} rotation={shown.transform.rotation}");
			return;
		}
		// What a button, a slider's event or a trigger calls: the method of the component that has it.
		var target = Find (words[0]);
		var method = target.GetComponents<MonoBehaviour> ()
			.Select (c => c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (m => m.Name == words[1] && m.GetParameters ().Length == words.Length - 2))
			.FirstOrDefault (m => m != null) ?? throw new Exception ("no method " + words[1] + " on " + words[0]);
		object arg = null;
		if (words.Length > 2) {
			var type = method.GetParameters ()[0].ParameterType;
			arg = type == typeof (Collider) ? Find (words[2]).GetComponent<Collider> () : Convert.ChangeType (words[2], type, CultureInfo.InvariantCulture);
		}
		target.SendMessage (words[1], arg);
	}

	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	static GameObject Find (string name) { return GameObject.Find (name) ?? throw new Exception ("no active object " + name); }
}
