// Stand-in for the Unity engine, not the engine: the scene graph part (Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour), with only the members the game calls. Host runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity's scene objects. Each GameObject adds itself to Host.objects when
	/// constructed, and the Find methods read that list. Instantiate copies a hierarchy, points
	/// references at the copies and runs Awake through Host. Equality follows Unity's rule that a
	/// destroyed object equals null.
	/// </summary>
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// Unity's rule: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Copies the object's GameObject with its children and components; references inside the copy
		// are pointed at their copies. Awake runs at once, Start on the next frame.
		public static T Instantiate<T>(T original) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, copies);
			foreach (Component c in copies.Values.OfType<Component>().Where(c => !(c is Transform)).ToList())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
			Host.Awake(copy);
			return (T)copies[original];
		}

		// The GameObject and its children are destroyed at the end of the frame.
		public static void Destroy(Object obj) { Host.doomed.Add((GameObject)obj); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type) {
			return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here, and no OnEnable or OnDisable is sent, whereas Unity calls
		/// them on the behaviours whose active state changes.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.parent = parent;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component clone = c.Clone();
				copy.components.Add(clone);
				copies[c] = clone;
			}
			foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(copy.transform, copies);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent<Rigidbody2D>(); } }
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Transform parent {
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field, so changing it sends no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Debug.Log(message); }

		// Runs the routine up to its first yield at once, as Unity does.
		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine, null); }
		public void StartCoroutine(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) { Host.StopCoroutines(r => r.owner == this && r.name == methodName); }
		public void StopAllCoroutines() { Host.StopCoroutines(r => r.owner == this); }
	}
}
