// Stand-in for the Unity engine (not Unity itself): objects, components and the transform
// hierarchy, with Unity 4's API as the game's scripts call it. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's objects test false once destroyed.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		// Copies the whole hierarchy; references into it point at the copies.
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<Component[]>();
			Engine.suspendAwake++;
			GameObject clone = CloneTree(source, null, map, pairs);
			Engine.suspendAwake--;
			clone.name = source.name + "(Clone)";
			// Unity's clone keeps the original's active state; here the copied root is always made
			// active.
			clone.activeSelf = true;
			foreach (Component[] pair in pairs) CopyFields(pair[0], pair[1], map);
			Engine.AwakeTree(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			go.transform.parent = parent;
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component copy = c is Transform ? go.transform : go.AddComponent(c.GetType());
				map[c] = copy;
				pairs.Add(new[] { c, copy });
			}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		// As Unity serializes: public or [SerializeField] fields; [Serializable] classes are copied.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v = f.GetValue(from);
					Object o = v as Object;
					// Unity's serialization gives the clone its own copies of serialized arrays
					// and lists; here an array or list is shared with the original, and a
					// [Serializable] object is copied only one level deep by MemberwiseClone.
					if (o != null && map.ContainsKey(o)) v = map[o];
					else if (v != null && o == null && !(v is string) && !v.GetType().IsArray && v.GetType().IsClass && v.GetType().IsDefined(typeof(SerializableAttribute), false))
						v = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
					f.SetValue(to, v);
				}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true, inScene;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		// Unity 4: setting it is SetActive.
		public bool active { get { return activeSelf; } set { Engine.SetActive(this, value); } }
		public bool activeInHierarchy
		{
			get { return inScene && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)c).ToArray(); }
		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			Component c = GetComponent(type);
			foreach (Transform child in transform)
				if (c == null) c = child.gameObject.GetComponentInChildren(type);
			return c;
		}

		public void SendMessage(string methodName) { Engine.Send(this, methodName, false, null, true); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, true, value, true); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		/// <summary>
		/// Unity treats a name containing '/' as a path through the hierarchy; here the whole
		/// string must equal the name of one active object.
		/// </summary>
		public static GameObject Find(string name) { return Engine.scene.Find(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return go.guiText; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		/// <summary>
		/// Unity's StartCoroutine returns a Coroutine that can be yielded or stopped; both
		/// overloads here return nothing.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName)
		{
			var routine = Engine.Call(this, methodName, false, null) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Position and rotation only: the stand-in has no scale.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// Keeps the local position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Unity's parent setter keeps the world position and rotation and changes the
				// local values; this one keeps the local values, so the object moves with its new
				// parent.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }
	}

	/// <summary>
	/// Only recorded here: when a class carries this attribute, Unity adds the required component
	/// as well, but AddComponent here adds nothing extra.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
