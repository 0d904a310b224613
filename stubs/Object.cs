// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, MonoBehaviour): a plain version of the Unity 4 calls that the game's scripts make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool a_null = (object)a == null || a.destroyed, b_null = (object)b == null || b.destroyed;
			return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Every field of the script classes is copied, private ones included; Unity's Instantiate
		/// copies only serialized fields.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<object, object>();
			var copy = Engine.clone((GameObject)original, map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							var v = f.GetValue(pair.Key);
							f.SetValue(pair.Value, v != null && map.ContainsKey(v) ? map[v] : v);
						}
			if (copy.activeInHierarchy) Engine.activate(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Destruction takes effect at once and calls no OnDisable or OnDestroy. Unity defers it to
		/// the end of the frame and runs those methods.
		/// </summary>
		public static void Destroy(Object o)
		{
			var go = o as GameObject;
			if (go == null) { o.destroyed = true; return; }
			foreach (var c in go.components) c.destroyed = true;
			foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.destroyed = true;
			go.transform.parent = null;
			Engine.objects.Remove(go);
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.building) Engine.activate(this);
		}

		/// <summary>
		/// Neither Awake nor OnEnable runs here, even on an active object; Unity runs both at once
		/// inside AddComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SendMessage(string method, object value)
		{
			if (!Engine.send(this, method, value)) Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.start_coroutine(this, routine); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parent_;
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parent_; }
			set
			{
				if (parent_ != null) parent_.children.Remove(this); else Engine.objects.Remove(gameObject);
				parent_ = value;
				if (value != null) value.children.Add(this); else if (!gameObject.destroyed) Engine.objects.Add(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition; }
			set { localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position); }
		}

		public Quaternion rotation
		{
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 point)
		{
			var d = point - position;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}
}
