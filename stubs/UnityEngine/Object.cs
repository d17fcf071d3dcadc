// Stand-in for the Unity engine: objects, components and transforms, with only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool Dead { get { return destroyed; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool noA = (object)a == null || a.Dead, noB = (object)b == null || b.Dead;
			return noA || noB ? noA && noB : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only GameObjects can be cloned in this stub, and each clone's name is printed, which
			// Unity does not do.
			GameObject go = ((GameObject)original).Clone(original.name + "(Clone)", position);
			go.transform.rotation = rotation;
			System.Console.WriteLine("made " + go.name);
			Engine.Awake(Engine.Add(go));
			return go;
		}

		public static void Destroy(Object obj) {
			// Destroying a component removes its whole object and its children here, where Unity
			// removes only that component.
			Engine.dying.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Add(transform = new Transform());
		}

		// The inspector's part: puts components, with their values, on the object.
		public GameObject Add(params Component[] list) {
			foreach (Component c in list) {
				c.gameObject = this;
				components.Add(c);
			}
			return this;
		}

		public static GameObject Find(string name) {
			return Engine.scene.Find(g => g.name == name);
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		public T[] GetComponents<T>() {
			return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
		}

		// Copies the object, its components and its children; children keep their place beside it.
		internal GameObject Clone(string copyName, Vector3 position) {
			GameObject go = new GameObject(copyName) { tag = tag };
			go.components.Clear();
			foreach (Component c in components)
				go.Add(c.Copy());
			go.transform = (Transform)go.components[0];
			go.transform.children = new List<Transform>();
			go.transform.position = position;
			foreach (Transform child in transform.children)
				child.gameObject.Clone(child.gameObject.name, position + child.position - transform.position).transform.parent = go.transform;
			return go;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		internal override bool Dead { get { return (object)gameObject == null || gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal List<Transform> children = new List<Transform>();
		private Transform parent_;

		public Transform parent {
			get { return parent_; }
			set {
				if ((object)parent_ != null) parent_.children.Remove(this);
				parent_ = value;
				if ((object)value != null) value.children.Add(this);
			}
		}
	}
}
