// The host's part: builds a scene from its JSON description (see README.md, "Scene file").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Turns a scene's JSON into GameObjects, and gives Program reflection access to fields and
/// properties by name.
/// </summary>
public static class SceneFile
{
	/// <summary>
	/// Component names are looked up in the engine assembly first, then in the game scripts'
	/// assembly.
	/// </summary>
	static readonly Assembly[] assemblies = { typeof(GameObject).Assembly, typeof(healthSystem).Assembly };
	/// <summary>
	/// This cache is never cleared, so one name and type give the same object in every scene
	/// loaded.
	/// </summary>
	static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
	/// <summary>
	/// Replaced on each Build; when two objects share a name, the later one wins.
	/// </summary>
	static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	/// <summary>Loads a scene file into the engine's scene and returns its build index.</summary>
	public static int Load (string path)
	{
		return Build(File.ReadAllText(path));
	}

	public static int Build (string json)
	{
		// The JSON may contain comments and trailing commas.
		JsonElement root = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).RootElement;
		named = new Dictionary<string, GameObject>();
		JsonElement list;
		List<(GameObject, JsonElement)> made = new List<(GameObject, JsonElement)>();
		// Awake and OnEnable are held back until EndLoad, after every field has been set.
		Engine.BeginLoad();
		// The first pass only creates the objects, so later passes can refer to any of them by
		// name whatever their order.
		if (root.TryGetProperty("objects", out list))
			foreach (JsonElement o in list.EnumerateArray())
			{
				GameObject go = new GameObject(Text(o, "name", "GameObject"));
				named[go.name] = go;
				made.Add((go, o));
			}
		// All components are added before any field is set, so a field can refer to a component on
		// an object further down the list.
		foreach ((GameObject go, JsonElement o) in made)
			Shape(go, o);
		foreach ((GameObject go, JsonElement o) in made)
		{
			JsonElement components;
			// GetComponent takes the type name, so it finds the component Shape added for that
			// key.
			if (o.TryGetProperty("components", out components))
				foreach (JsonProperty c in components.EnumerateObject())
					foreach (JsonProperty field in c.Value.EnumerateObject())
						Set(go.GetComponent(c.Name), field.Name, field.Value);
		}
		// Prefabs leave the scene only after their fields are set and references to them are
		// resolved.
		foreach ((GameObject go, JsonElement o) in made)
			if (Flag(o, "prefab", false))
				Engine.MakePrefab(go);
		Engine.EndLoad();
		JsonElement index;
		// With no "index" key the build index is 0.
		return root.TryGetProperty("index", out index) ? index.GetInt32() : 0;
	}

	static void Shape (GameObject go, JsonElement o)
	{
		JsonElement e;
		// Tag defaults to "Untagged" and active to true.
		go.tag = Text(o, "tag", "Untagged");
		go.SetActive(Flag(o, "active", true));
		if (o.TryGetProperty("parent", out e))
		{
			// Local to the parent: a key left out stays at its default, not at the world value.
			go.transform.parent = Find(e.GetString()).transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
		}
		if (o.TryGetProperty("position", out e))
			go.transform.localPosition = (Vector3) Convert(e, typeof(Vector3));
		if (o.TryGetProperty("rotation", out e))
			go.transform.localRotation = Quaternion.Euler((Vector3) Convert(e, typeof(Vector3)));
		if (o.TryGetProperty("scale", out e))
			go.transform.localScale = (Vector3) Convert(e, typeof(Vector3));
		if (o.TryGetProperty("components", out e))
			foreach (JsonProperty c in e.EnumerateObject())
				go.AddComponent(TypeNamed(c.Name));
		if (o.TryGetProperty("collider", out e))
		{
			// A CharacterController added under "components" (which runs earlier) serves as the
			// collider; otherwise a BoxCollider is added. The key "trigger" sets isTrigger.
			Collider collider = (Collider) go.GetComponent<CharacterController>() ?? go.AddComponent<BoxCollider>();
			foreach (JsonProperty field in e.EnumerateObject())
				Set(collider, field.Name == "trigger" ? "isTrigger" : field.Name, field.Value);
		}
		if (o.TryGetProperty("animations", out e))
		{
			Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
			// Each clip is a name with a single number.
			foreach (JsonProperty clip in e.EnumerateObject())
				animation.AddClip(clip.Name, clip.Value.GetSingle());
		}
	}

	public static Type TypeNamed (string name)
	{
		// The first Component type with this simple name wins; the assemblies' types are scanned
		// again on every call.
		Type type = assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		if (type == null)
			throw new ArgumentException("no component called " + name);
		return type;
	}

	/// <summary>An object by name: this scene's, then any in the engine's scene, inactive ones too.</summary>
	public static GameObject Find (string name)
	{
		GameObject go;
		// An entry whose object is destroyed converts to false, so the search falls through to the
		// engine's objects.
		if (named.TryGetValue(name, out go) && go)
			return go;
		go = Engine.Named(name);
		if (go == null)
			throw new ArgumentException("no object called " + name);
		return go;
	}

	/// <summary>Sets a field or property of a component (or of a GameObject) from a JSON value.</summary>
	public static void Set (object target, string member, JsonElement value)
	{
		if (target == null)
			throw new ArgumentException("no such component for " + member);
		// Fields, public or not, are tried first; after them only public properties are tried.
		FieldInfo f = target.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (f != null)
		{
			f.SetValue(target, Convert(value, f.FieldType));
			return;
		}
		PropertyInfo p = target.GetType().GetProperty(member);
		if (p == null)
			throw new ArgumentException(target.GetType().Name + " has no member " + member);
		// activeSelf is set through SetActive instead of the property setter.
		if (p.Name == "activeSelf")
			((GameObject) target).SetActive(value.GetBoolean());
		else
			p.SetValue(target, Convert(value, p.PropertyType));
	}

	public static object Get (object target, string member)
	{
		// Uses the same lookup order as Set.
		FieldInfo f = target.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (f != null)
			return f.GetValue(target);
		PropertyInfo p = target.GetType().GetProperty(member);
		if (p == null)
			throw new ArgumentException(target.GetType().Name + " has no member " + member);
		return p.GetValue(target);
	}

	static object Convert (JsonElement e, Type type)
	{
		// A JSON null gives null for any target type.
		if (e.ValueKind == JsonValueKind.Null)
			return null;
		if (type == typeof(string))
			return e.GetString();
		if (type == typeof(bool))
			return e.GetBoolean();
		if (type.IsEnum)
			return Enum.Parse(type, e.GetString());
		if (type.IsPrimitive)
			return System.Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
		if (e.ValueKind == JsonValueKind.Array)
		{
			// A Color given three numbers gets alpha 1: [1, 0, 0] gives (1, 0, 0, 1).
			float[] n = e.EnumerateArray().Select(x => x.GetSingle()).ToArray();
			if (type == typeof(Vector2))
				return new Vector2(n[0], n[1]);
			if (type == typeof(Vector3))
				return new Vector3(n[0], n[1], n[2]);
			if (type == typeof(Color))
				return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
			if (type == typeof(Rect))
				return new Rect(n[0], n[1], n[2], n[3]);
		}
		// Any other value must be a string: an object name, a component on the object of that
		// name, or an asset name.
		string name = e.GetString();
		if (type == typeof(GameObject))
			return Find(name);
		if (typeof(Component).IsAssignableFrom(type))
			return Find(name).GetComponent(type);
		return Placeholder(name, type);
	}

	/// <summary>Blank art and sound, one per name; a mesh is a blank unit box.</summary>
	static Object Placeholder (string name, Type type)
	{
		Object o;
		// Keyed by type name and asset name, such as "AudioClip:scream".
		string key = type.Name + ":" + name;
		if (!placeholders.TryGetValue(key, out o))
		{
			if (type == typeof(Mesh))
			{
				Mesh box = new Mesh { name = name };
				// Bits 0, 1 and 2 of i pick x, y and z as ±0.5; i = 5 (binary 101) gives (0.5,
				// -0.5, 0.5).
				box.vertices = Enumerable.Range(0, 8).Select(i => new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f)).ToArray();
				// Twelve triangles, two for each face of the box.
				box.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
				o = box;
			}
			else
				o = (Object) Activator.CreateInstance(type, name);
			placeholders[key] = o;
		}
		return o;
	}

	static string Text (JsonElement o, string key, string otherwise)
	{
		JsonElement e;
		// A key that is present must hold a JSON string.
		return o.TryGetProperty(key, out e) ? e.GetString() : otherwise;
	}

	static bool Flag (JsonElement o, string key, bool otherwise)
	{
		JsonElement e;
		// A key that is present must hold a JSON boolean.
		return o.TryGetProperty(key, out e) ? e.GetBoolean() : otherwise;
	}
}
