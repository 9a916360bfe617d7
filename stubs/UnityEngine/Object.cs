// Stand-in for the Unity engine: the scene objects, components and scripts that the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only OnEnable is sent on activation; Unity also sends OnDisable on deactivation, which
		/// this stub never calls.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy)
				Enable();
		}

		void Enable()
		{
			if (!activeSelf)
				return;
			foreach (var script in components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
				Engine.Call(script, "OnEnable", null);
			foreach (Transform child in transform)
				child.gameObject.Enable();
		}

		/// <summary>
		/// Unity calls Awake before OnEnable on an added script; this stub calls only OnEnable.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && activeInHierarchy)
				Engine.Call(component as MonoBehaviour, "OnEnable", null);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform)
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// Sends even to inactive objects and ignores a missing receiver, while Unity skips
		/// inactive objects and logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}

		/// <summary>
		/// Matches the exact name only; Unity's Find also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			double pitch = -System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3(Mathf.Degrees(pitch), Mathf.Degrees(System.Math.Atan2(d.x, d.z)), 0);
		}
	}
}
