// Stand-in for the Unity engine: objects, game objects, components and the transform tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.m_Destroyed;
			bool bNull = (object)b == null || b.m_Destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && m_Destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.s_ToDestroy.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
			go.transform.root.gameObject.m_Keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Self = true, m_Asset, m_Keep;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.m_GO = this;
			m_Components.Add(t);
			Engine.s_Objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GameObject gameObject { get { return this; } }
		internal bool IsAsset { get { return transform.root.gameObject.m_Asset; } }
		internal bool activeInHierarchy { get { return m_Self && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy); } }

		public bool active { get { return activeInHierarchy; } set { m_Self = value; Engine.Wake(); } }
		public void SetActiveRecursively(bool state)
		{
			m_Self = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
			Engine.Wake();
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components) if (c is T && !c.m_Destroyed) list.Add((T)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type) == null) AddComponent(req.m_Type);
			Component c = (Component)Activator.CreateInstance(type);
			c.m_GO = this;
			m_Components.Add(c);
			Engine.Wake();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Live()) if (go.name == name) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Engine.Live()) if (go.tag == tag) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GO;
		internal bool m_Awoken, m_Started;

		public GameObject gameObject { get { return m_GO; } }
		public Transform transform { get { return m_GO.transform; } }
		public string tag { get { return m_GO.tag; } set { m_GO.tag = value; } }
		public override string name { get { return m_GO.name; } set { m_GO.name = value; } }

		public T GetComponent<T>() where T : Component { return m_GO.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return m_GO.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_GO.GetComponentInChildren<T>(); }

		public AudioSource audio { get { return m_GO.audio; } }
		public GUITexture guiTexture { get { return m_GO.guiTexture; } }
		public GUIText guiText { get { return m_GO.guiText; } }
		public Rigidbody rigidbody { get { return m_GO.rigidbody; } }
		public Renderer renderer { get { return m_GO.renderer; } }
		public Collider collider { get { return m_GO.collider; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Engine.Send(this, methodName) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.s_Invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value.Normalized(); } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 p = m_Parent == null ? new Vector3(1, 1, 1) : m_Parent.lossyScale;
				return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (m_Parent == null) return m_LocalPosition;
				Vector3 s = m_Parent.lossyScale;
				return m_Parent.position + m_Parent.rotation * new Vector3(s.x * m_LocalPosition.x, s.y * m_LocalPosition.y, s.z * m_LocalPosition.z);
			}
			set
			{
				if (m_Parent == null) { m_LocalPosition = value; return; }
				Vector3 s = m_Parent.lossyScale;
				Vector3 l = m_Parent.rotation.Inverse() * (value - m_Parent.position);
				m_LocalPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : m_Parent.rotation.Inverse() * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public Transform parent
		{
			get { return m_Parent; }
			// Keeps the world position and rotation but leaves localScale unchanged, so world
			// scale can change. Unity's parent setter also keeps world scale.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null) value.m_Children.Add(this);
				position = p;
				rotation = r;
				Engine.Wake();
			}
		}

		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(m_Children).GetEnumerator(); }

		/// <summary>
		/// relativeTo is ignored here and the move is always in world space, whereas Unity's
		/// Space.Self moves along the object's local axes.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
		public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle, axis) * rotation; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
