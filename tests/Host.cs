using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a scene through the example's host, as a user would, and returns what it printed.</summary>
public static class Host
{
	/// <summary>levels are other scene files beside it, by name, for Application.LoadLevel.</summary>
	public static string Play (string scene, string commands, params (string name, string json)[] levels)
	{
		string folder = Directory.CreateTempSubdirectory("scene").FullName;
		File.WriteAllText(Path.Combine(folder, "Scene.json"), scene);
		foreach ((string name, string json) in levels)
			File.WriteAllText(Path.Combine(folder, name + ".json"), json);
		StringWriter output = new StringWriter();
		Engine.Out = output;
		Player player = new Player(Path.Combine(folder, "Scene.json"));
		player.Run(new StringReader(commands));
		Directory.Delete(folder, true);
		return output.ToString();
	}

	/// <summary>The value a print command printed last for "OBJECT COMPONENT MEMBER".</summary>
	public static string Value (string output, string member)
	{
		return output.Split('\n').Select(l => l.TrimEnd('\r')).Last(l => l.StartsWith(member + " = ")).Substring(member.Length + 3);
	}
}
