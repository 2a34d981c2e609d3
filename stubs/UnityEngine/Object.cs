// Stand-in for the Unity engine: no rendering, no sound output, no real physics.
// Objects, their components and the tree of transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject;
			if (source == null)
			{
				// Any other object is cloned field by field with no new GameObject, unlike Unity,
				// where instantiating a component copies its whole GameObject and returns the
				// copy's component.
				return (Object)original.MemberwiseClone();
			}
			return source.Copy(source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (source == null)
			{
				return Instantiate(original);
			}
			return source.Copy(position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Engine.ScheduleDestroy(obj, 0f);
		}

		public static void Destroy(Object obj, float seconds)
		{
			Engine.ScheduleDestroy(obj, seconds);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Component component = obj as Component;
			GameObject gameObject = component != null ? component.gameObject : obj as GameObject;
			gameObject.SetKept();
		}
	}

	public sealed class GameObject : Object
	{
		private Transform objectTransform;
		private List<Component> components = new List<Component>();
		private bool active = true;
		private bool kept;
		private bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			objectTransform = new Transform();
			objectTransform.Attach(this);
			components.Add(objectTransform);
			Engine.AddObject(this);
		}

		public Transform transform
		{
			get { return objectTransform; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.Attach(this);
			components.Add(component);
			if (activeInHierarchy)
			{
				Engine.Wake(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
			{
				WakeTree();
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Engine.Call(component, methodName, value);
				}
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.Find(name);
		}

		internal List<Component> GetComponents()
		{
			return components;
		}

		internal bool GetKept()
		{
			return kept || (transform.parent != null && transform.parent.gameObject.GetKept());
		}

		internal void SetKept()
		{
			kept = true;
		}

		internal bool GetDestroyed()
		{
			return destroyed;
		}

		// Takes the object and its children out of the scene at once.
		internal void DestroyNow()
		{
			if (destroyed)
			{
				return;
			}
			destroyed = true;
			foreach (Transform child in transform.GetChildren().ToArray())
			{
				child.gameObject.DestroyNow();
			}
			transform.parent = null;
			Engine.RemoveObject(this);
		}

		internal void WakeTree()
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Wake(component);
			}
			foreach (Transform child in transform.GetChildren().ToArray())
			{
				if (child.gameObject.activeInHierarchy)
				{
					child.gameObject.WakeTree();
				}
			}
		}

		// A deep copy: children and components with their fields, references inside the tree
		// pointing into the copy.
		internal GameObject Copy(Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			// The copied root keeps the source's name, unlike Unity, which appends "(Clone)" to an
			// instantiated root's name.
			GameObject copy = CopyTree(map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
			{
				copy.WakeTree();
			}
			return copy;
		}

		private GameObject CopyTree(Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component component in components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
				componentCopy.Attach(copy);
				copy.components.Add(componentCopy);
				map[component] = componentCopy;
			}
			foreach (Transform child in transform.GetChildren())
			{
				GameObject childCopy = child.gameObject.CopyTree(map);
				childCopy.transform.SetParentLocal(copy.transform);
			}
			return copy;
		}

		private static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				// Every instance field is copied, private and unserialized ones too, unlike Unity,
				// whose Instantiate carries over only serialized fields.
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(source);
					object mapped;
					if (value != null && map.TryGetValue(value, out mapped))
					{
						value = mapped;
					}
					field.SetValue(target, value);
				}
			}
		}
	}

	public class Component : Object
	{
		private GameObject owner;
		private bool awoken;
		private bool started;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public GUITexture guiTexture
		{
			get { return owner.guiTexture; }
		}

		public Renderer renderer
		{
			get { return owner.renderer; }
		}

		public Collider collider
		{
			get { return owner.collider; }
		}

		public AudioSource audio
		{
			get { return owner.audio; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		internal void Attach(GameObject gameObject)
		{
			owner = gameObject;
		}

		internal bool GetAwoken()
		{
			return awoken;
		}

		internal void SetAwoken()
		{
			awoken = true;
		}

		internal bool GetStarted()
		{
			return started;
		}

		internal void SetStarted()
		{
			started = true;
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			// Only stores the flag, unlike Unity, where turning a script on or off also calls its
			// OnEnable or OnDisable.
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			// Returns nothing, unlike Unity, whose StartCoroutine hands back a Coroutine that can
			// be yielded on.
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		private Vector3 localPositionValue;
		private Quaternion localRotationValue = Quaternion.identity;
		private Vector3 localScaleValue = new Vector3(1, 1, 1);
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		public Quaternion localRotation
		{
			get { return localRotationValue; }
			set { localRotationValue = value; }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Vector3 position
		{
			// The parent's localScale plays no part here, unlike Unity, where a parent's scale
			// also stretches the child's offset.
			get { return parentTransform == null ? localPositionValue : parentTransform.position + parentTransform.rotation * localPositionValue; }
			set { localPositionValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotationValue : parentTransform.rotation * localRotationValue; }
			set { localRotationValue = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParentLocal(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform FindChild(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.children.Find(child => child.name == part);
				if (current == null)
				{
					return null;
				}
			}
			return current;
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotationValue = localRotationValue * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotationValue = localRotationValue * Quaternion.AngleAxis(angle, axis);
		}

		// The Unity 4 form: an angle in radians about a world axis through the object's own position.
		public void RotateAround(Vector3 axis, float angle)
		{
			rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		internal List<Transform> GetChildren()
		{
			return children;
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}
	}
}
