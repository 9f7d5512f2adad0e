// Part of the plain stand-in of the Unity 4 engine: animation, sound, cameras, GUI elements,
// renderers and meshes. Nothing is drawn or heard; what starts is printed a line each.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;
		public float time;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> queued = new List<string>();

		/// <summary>The host's: a clip by name with its length in seconds.</summary>
		public void AddClip (string name, float length)
		{
			states[name] = new AnimationState { name = name, length = length };
		}

		public AnimationState this[string name]
		{
			get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

		/// <summary>Starts a clip and stops the others; a clip already playing goes on.</summary>
		public bool Play (string name)
		{
			AnimationState state = this[name];
			if (state == null)
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states.Values)
				if (other != state)
					other.playing = false;
			queued.Clear();
			if (!state.playing)
			{
				state.playing = true;
				state.time = 0;
				Engine.Log("anim " + gameObject.name + " " + name);
			}
			return true;
		}

		/// <summary>
		/// No blending: this switches at once, just as Play does, where Unity fades over a default
		/// of 0.3 seconds.
		/// </summary>
		public void CrossFade (string name)
		{
			Play(name);
		}

		public AnimationState PlayQueued (string name)
		{
			if (!isPlaying)
				Play(name);
			else if (this[name] != null)
				queued.Add(name);
			return this[name];
		}

		public void Stop ()
		{
			foreach (AnimationState s in states.Values)
				s.playing = false;
			queued.Clear();
		}

		public void Stop (string name)
		{
			AnimationState s = this[name];
			if (s != null)
				s.playing = false;
		}

		public bool IsPlaying (string name)
		{
			AnimationState s = this[name];
			return s != null && s.playing;
		}

		internal void Advance ()
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing).ToList())
			{
				s.time += Time.deltaTime * s.speed;
				if (s.time >= s.length && s.speed > 0)
				{
					s.playing = false;
					if (queued.Count > 0)
					{
						string next = queued[0];
						queued.RemoveAt(0);
						this[next].playing = false;
						Play(next);
					}
				}
			}
		}

		internal override void CopyFrom (Component source)
		{
			states = ((Animation) source).states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Value.name, length = p.Value.length, speed = p.Value.speed });
			queued = new List<string>();
		}
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		float level = 1;

		public float volume
		{
			get { return level; }
			set { level = Mathf.Clamp01(value); }
		}

		static void Sound (AudioClip clip)
		{
			if (clip != null && !AudioListener.pause)
				Engine.Log("sound " + clip.name);
		}

		public void Play ()
		{
			// Stays true until Stop is called, where Unity clears isPlaying when a non-looping
			// clip ends.
			isPlaying = true;
			Sound(clip);
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			Sound(clip);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Sound(clip);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Color backgroundColor = Color.black;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			// Checks only that the object is active and has a Camera; Unity also requires that
			// Camera component to be enabled.
			get
			{
				return Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}

		/// <summary>A ray from the camera through a pixel of a perspective view.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float h = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float w = h * Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * w, (2 * position.y / Screen.height - 1) * h, 1);
			// The ray starts at the camera position, where Unity starts it on the near clip plane.
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Texture : Object
	{
		public Texture (string name)
		{
			this.name = name;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>Whether a screen point lies on the texture: centred at position × screen size, localScale × screen size big, plus pixelInset.</summary>
		public bool HitTest (Vector3 screenPosition)
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			Rect r = new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
			return r.Contains(screenPosition);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material (string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		public Material material
		{
			get { return own ?? (own = new Material(gameObject.name)); }
			set { own = value; }
		}

		internal override void CopyFrom (Component source)
		{
			Material m = ((Renderer) source).own;
			own = m == null ? null : new Material(m.name) { color = m.color, mainTexture = m.mainTexture };
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public static class RenderSettings
	{
		public static Color ambientLight = Color.white;
		public static Color fogColor = Color.gray;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];

		public int vertexCount { get { return vertices.Length; } }

		/// <summary>Appends each mesh's vertices moved by its matrix, and its triangles.</summary>
		public void CombineMeshes (CombineInstance[] combine)
		{
			List<Vector3> v = new List<Vector3>();
			List<int> t = new List<int>();
			foreach (CombineInstance c in combine.Where(c => c.mesh != null))
			{
				t.AddRange(c.mesh.triangles.Select(i => i + v.Count));
				v.AddRange(c.mesh.vertices.Select(x => c.transform.MultiplyPoint3x4(x)));
			}
			vertices = v.ToArray();
			triangles = t.ToArray();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		/// <summary>
		/// Returns the shared mesh itself, where Unity's mesh getter makes a copy of the shared
		/// mesh on first use and returns that copy.
		/// </summary>
		public Mesh mesh
		{
			get { return sharedMesh; }
			set { sharedMesh = value; }
		}
	}
}
