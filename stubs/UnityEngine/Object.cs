// Stand-in for the Unity engine: Object, GameObject and the scene they live in. State only.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string ownName;
		internal bool destroyed;

		public string name {
			get { Component c = this as Component; return c != null ? c.gameObject.name : ownName; }
			set { Component c = this as Component; if (c != null) c.gameObject.name = value; else ownName = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object FindObjectOfType(Type type) {
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		// The array is of the type asked for, so callers may cast it to Killer[] and the like.
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.scene) {
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(typed);
			return typed;
		}

		/// <summary>
		/// Destruction takes effect at once here, so the object reads as null in the same frame;
		/// Unity defers it until after the current frame's update.
		/// </summary>
		public static void Destroy(Object obj) {
			if (!obj) return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null) {
				go.transform.parent = null;
				go.DestroyTree();
			} else if (c != null) {
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		// Copies a GameObject with its children and components into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied in this stub, and any other Object makes the cast
			// throw; Unity also instantiates components and other assets.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			Engine.SerializationDefaults(c, 0);
			Attach(c);
			return c;
		}

		void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			Engine.Created(c);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component {
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public static GameObject Find(string name) { return Engine.scene.Find(go => go.name == name); }

		public static GameObject FindWithTag(string tag) { return Engine.scene.Find(go => go.tag == tag); }

		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) if (c) Engine.Send(c, methodName, value);
		}

		internal void DestroyTree() {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			Engine.scene.Remove(this);
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components) if (!(c is Transform)) copy.Attach(c.Clone());
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}
}
