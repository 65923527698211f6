// Stand-in for the Unity engine (UnityEngine): the objects and components that the game's scripts use.
// Written from the callers in src/; Host.cs runs the frame loop that Unity would run.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;
		private string m_Name;
		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		internal virtual bool IsDestroyed { get { return m_Destroyed; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.IsDestroyed; }
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Deferred to the end of the step.
		public static void Destroy(Object o)
		{
			if(!Dead(o)) Host.s_Destroys.Add(o);
		}

		// The live components of that type on active objects, in the scene's order.
		public static Object[] FindObjectsOfType(System.Type type)
		{
			List<Object> found = new List<Object>();
			foreach(GameObject go in Host.s_Objects)
			{
				if(go.activeInHierarchy) found.AddRange(go.m_Components.FindAll(c => type.IsInstanceOfType(c) && !c.m_Destroyed));
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original)
		{
			GameObject src = (GameObject)original;
			return Instantiate(original, src.transform.position, src.transform.localRotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = Host.Clone((GameObject)original, null);
			go.name = original.name + "(Clone)";
			go.transform.position = position;
			go.transform.localRotation = rotation;
			return go;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_Prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.s_Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get { return m_Active && !m_Prefab && !IsDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// A destroyed object throws, as in Unity.
		public void SetActive(bool value)
		{
			if(IsDestroyed) throw new System.InvalidOperationException("The GameObject " + name + " has been destroyed");
			m_Active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in m_Components)
			{
				if(c is T t && !c.m_Destroyed) return t;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.m_GameObject = this;
			m_Components.Add(c);
			return c;
		}

		// By name at any depth, or by a path such as "Controllers/Manager" from a root; active objects only.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach(GameObject go in Host.s_Objects)
			{
				if(go.name != parts[0] || !go.activeInHierarchy || (parts.Length > 1 && go.transform.parent != null)) continue;
				Transform t = go.transform;
				for(int i = 1; i < parts.Length && t != null; i++)
				{
					t = t.FindChild(parts[i]);
					if(t != null && !t.gameObject.activeInHierarchy) t = null;
				}
				if(t != null) return t.gameObject;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag simply gives null in this stub, unlike Unity, which throws.
			return Host.s_Objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Animation animation { get { return m_GameObject.animation; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		internal override bool IsDestroyed { get { return m_Destroyed || m_GameObject.IsDestroyed; } }
		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public void Invoke(string methodName, float time)
		{
			Host.s_Invokes.Add((Time.time + time, this, methodName));
		}

		internal override Component Copy()
		{
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.m_Awoken = b.m_Started = false;
			return b;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> m_Children = new List<Transform>();
		private Transform m_Parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// eulerAngles and localRotation are separate fields in this stub, while in Unity setting
		/// one changes the other.
		/// </summary>
		public Vector3 eulerAngles;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			// Only parent offsets are summed here. Unity also applies parent rotation and scale.
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 p = position;
				if(m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if(value != null) value.m_Children.Add(this);
				position = p;
			}
		}

		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach(string part in name.Split('/'))
			{
				t = t.m_Children.Find(c => c.name == part);
				if(t == null) return null;
			}
			return t;
		}

		internal override Component Copy()
		{
			Transform t = (Transform)base.Copy();
			t.m_Children = new List<Transform>();
			t.m_Parent = null;
			return t;
		}
	}

	public class PhysicMaterial
	{
		public float bounciness;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public PhysicMaterial material = new PhysicMaterial();

		internal override Component Copy()
		{
			Collider c = (Collider)base.Copy();
			c.material = new PhysicMaterial { bounciness = material.bounciness };
			return c;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class AnimationState
	{
	}

	public class Animation : Component
	{
		private List<string> m_Clips = new List<string>();
		private string m_Playing;

		public AnimationState this[string name] { get { return m_Clips.Contains(name) ? new AnimationState() : null; } }
		public void AddClip(string name) { m_Clips.Add(name); }
		/// <summary>
		/// This stub records the clip name, even an unknown one, and IsPlaying stays true until
		/// another Play. In Unity a clip stops playing at its end.
		/// </summary>
		public void Play(string name) { m_Playing = name; }
		public bool IsPlaying(string name) { return m_Playing == name; }
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class AudioClip : Object
	{
	}

	// The device's speaker: what it plays is printed.
	public class AudioSource : Component
	{
		public void Stop() { Debug.Log("music stopped"); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + clip.name); }
	}

	public class TextAsset : Object
	{
		public string text;
	}
}
