// Stand-in for the Unity engine: a level's objects and their components, with only the members
// that the game's scripts and the start in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		private List<Component> components = new List<Component>();

		// A new object joins the level being built, as in Unity.
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public GUIText guiText { get { return gameObject.guiText; } }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		private List<Transform> children = new List<Transform>();

		public int childCount { get { return children.Count; } }

		public void SetParent(Transform parent) { parent.children.Add(this); }

		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public class Behaviour : Component {
		private bool on = true;

		// A script hears OnEnable or OnDisable when this changes, as in Unity.
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null) script.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		// Unity calls a script's Awake, Start, Update, OnEnable and OnDisable by name, private or not.
		internal void Call(string message) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public abstract class Collider2D : Behaviour {
		internal abstract bool Holds(Vector2 point);
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size;

		internal override bool Holds(Vector2 point) {
			Vector3 center = transform.position;
			return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
		}
	}

	public static class Physics2D {
		// The enabled collider that holds the point; where several do, the one with the lowest z.
		public static Collider2D OverlapPoint(Vector2 point) {
			return Engine.objects.Select(o => o.collider2D)
				.Where(c => c != null && c.enabled && c.Holds(point))
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}
	}

	public class GUIElement : Behaviour {
	}

	public class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Behaviour {
		public string clip;

		public void Play() { Console.WriteLine("sound: " + clip); }
	}
}
