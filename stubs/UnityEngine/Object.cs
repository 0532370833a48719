// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool Destroyed;
		private string object_name = string.Empty;

		public virtual string name
		{
			get { return this.object_name; }
			set { this.object_name = value; }
		}

		// The engine's null rule: a destroyed object, or a component on no GameObject, equals null.
		internal virtual bool IsAlive()
		{
			return !this.Destroyed;
		}

		private static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || !obj.IsAlive();
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other || other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject game_object = target is Component ? ((Component)target).gameObject : (GameObject)target;
			// A component or object below the root makes its whole root persistent. Unity gives
			// only a warning for a non-root object and keeps nothing.
			Engine.Persistent.Add(game_object.transform.root.gameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		private bool ActiveSelf = true;
		internal bool IsAsset;
		internal readonly List<Component> Components = new List<Component>();
		private readonly Transform transform_;

		public GameObject(string name)
		{
			this.name = name;
			this.transform_ = new Transform();
			this.transform_.Attach(this);
			Engine.Register(this);
		}

		public Transform transform { get { return this.transform_; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return this.ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = this.transform.parent;
				return this.ActiveSelf && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public Collider collider { get { return this.GetComponent<Collider>(); } }

		public void SetActive(bool value)
		{
			if (this.ActiveSelf == value)
			{
				return;
			}
			bool was_active = this.activeInHierarchy;
			this.ActiveSelf = value;
			Engine.ActiveChanged(this, was_active);
		}

		public T GetComponent<T>()
		{
			return (T)(object)this.GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in this.Components)
			{
				if (type.IsInstanceOfType(component) && !component.Destroyed)
				{
					return component;
				}
			}
			return null;
		}

		public Component GetComponent(string type_name)
		{
			return this.Components.Find(component => component.GetType().Name == type_name && !component.Destroyed);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.Attach(this);
			this.Components.Add(component);
			component.OnAdded();
			Engine.Added(component);
			return component;
		}

		// Calls the method on every component that has it, private methods too.
		public void SendMessage(string method_name, object value = null)
		{
			// A name that no component implements is passed over silently. Unity's default
			// SendMessage option reports an error when nothing receives the message.
			foreach (Component component in this.Components.ToArray())
			{
				if (!component.Destroyed)
				{
					Engine.Call(component, method_name, value);
				}
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.Find(game_object => game_object.name == name && game_object.activeInHierarchy && !game_object.Destroyed);
		}
	}

	public class Component : Object
	{
		private GameObject game_object;
		internal bool Awoken;
		internal bool Started;

		internal void Attach(GameObject owner)
		{
			this.game_object = owner;
		}

		internal override bool IsAlive()
		{
			return !this.Destroyed && !ReferenceEquals(this.game_object, null) && !this.game_object.Destroyed;
		}

		// Adds what the component needs beside it, as RequireComponent does.
		internal virtual void OnAdded()
		{
		}

		// Runs after Instantiate copied the fields.
		internal virtual void OnCopied()
		{
		}

		public GameObject gameObject { get { return this.game_object; } }
		public Transform transform { get { return this.game_object.transform; } }

		public override string name
		{
			get { return this.game_object.name; }
			set { this.game_object.name = value; }
		}

		public string tag
		{
			get { return this.game_object.tag; }
			set { this.game_object.tag = value; }
		}

		public Renderer renderer { get { return this.GetComponent<Renderer>(); } }
		public Collider collider { get { return this.GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return this.GetComponent<Rigidbody>(); } }
		public Camera camera { get { return this.GetComponent<Camera>(); } }

		public T GetComponent<T>()
		{
			return this.game_object.GetComponent<T>();
		}

		public Component GetComponent(string type_name)
		{
			return this.game_object.GetComponent(type_name);
		}

		public void SendMessage(string method_name, object value = null)
		{
			this.game_object.SendMessage(method_name, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string method_name)
		{
			return this.StartCoroutine((IEnumerator)Engine.Call(this, method_name, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	// Positions add up through parents; rotation is kept as Euler angles.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		private Transform parent_;
		internal readonly List<Transform> Children = new List<Transform>();

		public Vector3 position
		{
			// World position is the sum of the local positions up the chain, ignoring the parents'
			// rotation and scale. Unity transforms the local position by each parent's rotation
			// and scale.
			get { return this.parent_ == null ? this.localPosition : this.parent_.position + this.localPosition; }
			set { this.localPosition = this.parent_ == null ? value : value - this.parent_.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return this.parent_; }
			set
			{
				Vector3 world = this.position;
				if (this.parent_ != null)
				{
					this.parent_.Children.Remove(this);
				}
				this.parent_ = value;
				if (value != null)
				{
					value.Children.Add(this);
				}
				this.position = world;
			}
		}

		public Transform root { get { return this.parent_ == null ? this : this.parent_.root; } }

		public int GetChildCount()
		{
			return this.Children.Count;
		}

		public Transform GetChild(int index)
		{
			return this.Children[index];
		}

		public Vector3 up
		{
			get
			{
				// Only the z angle is used, so the result always lies in the x-y plane. Unity's up
				// rotates the up axis by the full rotation.
				float angle = this.rotation.eulerAngles.z * Mathf.Deg2Rad;
				return new Vector3(-Mathf.Sin(angle), Mathf.Cos(angle), 0);
			}
		}

		public void Rotate(float x, float y, float z)
		{
			this.rotation = Quaternion.Euler(this.rotation.eulerAngles + new Vector3(x, y, z));
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal double ResumeTime;
		internal int ResumeFrame;
	}

	public class WaitForSeconds
	{
		internal float Seconds;

		public WaitForSeconds(float seconds)
		{
			this.Seconds = seconds;
		}
	}
}
