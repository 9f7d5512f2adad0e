// The start: loads a scene, reads commands from a file or standard input, plays frames and prints
// what the game does (see README.md, "Commands").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Drives the engine from text commands: the constructor loads the scene and its saved prefs, and
/// each command changes input or state or plays frames.
/// </summary>
public class Player
{
	readonly string folder;
	readonly string prefsFile;
	/// <summary>
	/// Touches gathered by "touch" commands; the next "frames" command hands them to the engine and
	/// then clears them.
	/// </summary>
	readonly List<Touch> touches = new List<Touch>();

	public Player (string scenePath)
	{
		// With the invariant culture, float.Parse always reads "0.5" and printed numbers always
		// use a dot.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		folder = Path.GetDirectoryName(Path.GetFullPath(scenePath));
		prefsFile = Path.Combine(folder, "player.prefs");
		// Reset empties Engine.prefs, so it has to come before the saved prefs are read in.
		Engine.Reset();
		// Lines without '=' are skipped, and the value must be an integer: "best=12" sets
		// prefs["best"] to 12.
		if (File.Exists(prefsFile))
			foreach (string line in File.ReadAllLines(prefsFile).Where(l => l.Contains('=')))
				Engine.prefs[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
		// A level with no JSON file beside the scene loads as an empty scene with build index 0.
		Engine.LevelLoader = name =>
		{
			string path = Path.Combine(folder, name + ".json");
			return File.Exists(path) ? SceneFile.Load(path) : SceneFile.Build("{}");
		};
		Application.loadedLevelName = Path.GetFileNameWithoutExtension(scenePath);
		Application.loadedLevel = SceneFile.Load(scenePath);
	}

	/// <summary>Runs commands until they end or the game quits; keeps PlayerPrefs beside the scene.</summary>
	public void Run (TextReader commands)
	{
		string line;
		// Stops at the end of the input or once Application.Quit has run.
		while (!Engine.QuitRequested && (line = commands.ReadLine()) != null)
			Command(line);
		// Prefs are saved in the same key=value form the constructor reads.
		File.WriteAllLines(prefsFile, Engine.prefs.Select(p => p.Key + "=" + p.Value));
	}

	public void Command (string line)
	{
		string[] w = Words(line);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
		case "frames":
			// Every frame of this command sees the same touches: two "touch" lines and then
			// "frames 3" hold both fingers for three frames.
			Engine.touches = touches.ToArray();
			for (int i = 0; i < int.Parse(w[1]) && !Engine.QuitRequested; i++)
				Engine.Frame(w.Length > 2 ? float.Parse(w[2]) : 0.02f);
			Engine.touches = new Touch[0];
			touches.Clear();
			break;
		case "touch":
			// Finger ids follow the order of the touch commands since the last "frames", starting
			// at 0; deltaPosition is set only when both of its numbers are given.
			touches.Add(new Touch {
				fingerId = touches.Count,
				position = new Vector2(float.Parse(w[1]), float.Parse(w[2])),
				phase = (TouchPhase) Enum.Parse(typeof(TouchPhase), w[3]),
				deltaPosition = w.Length > 5 ? new Vector2(float.Parse(w[4]), float.Parse(w[5])) : Vector2.zero });
			break;
		case "key":
			// Engine.Frame copies keysDown and clears it, so a key counts only in the next frame.
			Engine.keysDown.Add((KeyCode) Enum.Parse(typeof(KeyCode), w[1]));
			break;
		case "set":
			// The words from the fifth on are joined by single spaces, so a quoted value keeps its
			// spaces.
			SceneFile.Set(Member(w), w[3], Value(string.Join(" ", w.Skip(4))));
			break;
		case "print":
			object value = SceneFile.Get(Member(w), w[3]);
			// For "print Door OpenCloseDoor doorHealth" this prints "Door OpenCloseDoor doorHealth
			// = 100".
			Engine.Log(w[1] + " " + w[2] + " " + w[3] + " = " + Convert.ToString(value, CultureInfo.InvariantCulture));
			break;
		case "screen":
			Screen.width = int.Parse(w[1]);
			Screen.height = int.Parse(w[2]);
			break;
		case "seed":
			UnityEngine.Random.seed = int.Parse(w[1]);
			break;
		default:
			// The exception leaves Run before the prefs are written.
			throw new ArgumentException("unknown command: " + line);
		}
	}

	/// <summary>
	/// The second word names the object; the third is "GameObject", "Transform" or a component type
	/// name.
	/// </summary>
	static object Member (string[] w)
	{
		GameObject go = SceneFile.Find(w[1]);
		if (w[2] == "GameObject")
			return go;
		if (w[2] == "Transform")
			return go.transform;
		return go.GetComponent(SceneFile.TypeNamed(w[2]));
	}

	/// <summary>A command's value: JSON where it reads as JSON (numbers, true, [1, 2, 3]), else a name.</summary>
	static JsonElement Value (string text)
	{
		try
		{
			// Text such as "3" or "[1, 2]" is parsed as that JSON value.
			return JsonDocument.Parse(text).RootElement;
		}
		catch (JsonException)
		{
			// Text that is not valid JSON, such as Door, becomes a JSON string holding that text.
			return JsonDocument.Parse(JsonSerializer.Serialize(text)).RootElement;
		}
	}

	/// <summary>
	/// Splits a line at whitespace; double quotes group words and are dropped, and a '#' outside
	/// quotes ends the line.
	/// </summary>
	static string[] Words (string line)
	{
		List<string> words = new List<string>();
		string word = null;
		bool quoted = false;
		// The added space ends the last word inside the loop.
		foreach (char c in line + " ")
		{
			if (c == '"')
			{
				quoted = !quoted;
				// An empty pair of quotes still gives an empty word.
				word = word ?? "";
			}
			else if (c == '#' && !quoted)
				break;
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				if (word != null)
					words.Add(word);
				word = null;
			}
			else
				word += c;
		}
		// A word is still open here only when a quote was never closed.
		if (word != null)
			words.Add(word);
		return words.ToArray();
	}

	public static void Main (string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCENE.json [COMMANDS]");
			Environment.Exit(2);
		}
		Player player = new Player(args[0]);
		// Commands come from the file named by the second argument, otherwise from standard input.
		using (TextReader commands = args.Length > 1 ? File.OpenText(args[1]) : Console.In)
			player.Run(commands);
	}
}
