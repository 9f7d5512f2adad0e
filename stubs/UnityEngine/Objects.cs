// Part of the plain stand-in of the Unity 4 engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// This stub has no == overload, so a destroyed object still compares unequal to null and
		/// only this bool test treats it as gone; in Unity, == also treats a destroyed object as
		/// null.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject copy = Cloner.Clone(source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy);
			if (original is Component)
				return copy.GetComponent(original.GetType());
			return copy;
		}

		public static void Destroy (Object obj)
		{
			if (obj)
				Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component) target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		/// <summary>
		/// Gives the bare name, where Unity appends the type in parentheses.
		/// </summary>
		public override string ToString ()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool keep;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			AddComponentQuiet(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform) components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			// Deactivating only clears the flag; Unity also sends OnDisable to the object's
			// enabled behaviours.
			if (value)
				Engine.Awaken(this, true);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal Component AddComponentQuiet (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponent(need) == null)
						AddComponentQuiet(need);
			Component c = (Component) Activator.CreateInstance(type, true);
			c.go = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public Component AddComponent (Type type)
		{
			Component c = AddComponentQuiet(type);
			if (c is MeshCollider)
				((MeshCollider) c).Fit();
			Engine.Awaken(this);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T> (GameObject go, List<T> found) where T : Component
		{
			if (!go.activeInHierarchy)
				return;
			found.AddRange(go.components.OfType<T>().Where(c => !c.destroyed));
			foreach (Transform child in go.transform.children.ToList())
				Collect(child.gameObject, found);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T> () where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent (string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T> () where T : Component { return go.GetComponentsInChildren<T>(); }

		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return go.guiText; } }

		// Engine components deep-copy what they hold when Instantiate copies them.
		internal virtual void CopyFrom (Component source)
		{
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				// Setting enabled to false calls nothing here, unlike Unity, which sends
				// OnDisable.
				if (value && this is MonoBehaviour && go != null && go.activeInHierarchy && ((MonoBehaviour) this).awoken)
					Engine.Call((MonoBehaviour) this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public static void print (object message)
		{
			Debug.Log(message);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;

		public RequireComponent (Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}

		public RequireComponent (Type requiredComponent, Type requiredComponent2)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		static float Div (float a, float b)
		{
			return b == 0 ? a : a / b;
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 TransformPoint (Vector3 point)
		{
			return localToWorldMatrix.MultiplyPoint3x4(point);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
			}
		}
	}

	// Instantiate's copy: objects, children and components with their field values; references
	// inside the copied hierarchy point at the copies.
	static class Cloner
	{
		public static GameObject Clone (GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			Transform t = copy.transform;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			map[source.transform] = t;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			foreach (Component c in source.components.Skip(1))
			{
				Component cc = (Component) Activator.CreateInstance(c.GetType(), true);
				cc.go = copy;
				cc.name = copy.name;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component) && type != typeof(Behaviour); type = type.BaseType)
			{
				if (type == typeof(MonoBehaviour))
					break;
				// Copies every instance field, private and non-serialized ones included, where
				// Unity's Instantiate copies only serialized fields and leaves the others at their
				// defaults.
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly)
						continue;
					object value = f.GetValue(from);
					Object o = value as Object;
					if (o != null && map.ContainsKey(o))
						value = map[o];
					f.SetValue(to, value);
				}
			}
			((Component) to).CopyFrom((Component) from);
			if (from is Behaviour)
				((Behaviour) to).enabled = ((Behaviour) from).enabled;
		}
	}
}
