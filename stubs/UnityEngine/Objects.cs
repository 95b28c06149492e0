// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour,
// coroutines and messages). Plain: no drawing; the frame loop that calls the scripts is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Destroy only queues an object in Engine.doomed; until the frame loop reaps it, the bool
	/// conversion still reports it alive. The GameObject constructor puts each new object among
	/// Engine's roots, and setting a Transform's parent moves it between that list and the parent's
	/// children.
	/// </summary>
	public enum HideFlags { None, HideInHierarchy }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>
	/// Unlike Unity, == and != are not overloaded here, so a destroyed object still compares
	/// unequal to null; only the bool conversion reports it gone.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		public HideFlags hideFlags;

		internal bool destroyed;

		/// <summary>False once the object is destroyed, as the engine's null check.</summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				if (pair.Key is Component)
				{
					// Only public fields without NonSerialized are copied, unlike Unity, which
					// also copies private fields marked SerializeField; here such fields keep the
					// values a new instance starts with.
					foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						if (!f.IsDefined(typeof(NonSerializedAttribute)) && Saved(f.FieldType))
						{
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)map[original];
		}

		static GameObject Copy(GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(go.name) { tag = go.tag };
			copy.SetActive(go.activeSelf);
			copy.transform.parent = parent;
			map[go] = copy;
			map[go.transform] = copy.transform;
			foreach (Component c in go.components.Skip(1))
			{
				map[c] = copy.AddComponent(c.GetType());
			}
			foreach (Transform child in go.transform.children)
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static bool Saved(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string)
			|| (t.IsValueType && t.Namespace == "UnityEngine") || typeof(Object).IsAssignableFrom(t)
			|| (t.IsArray && Saved(t.GetElementType()));

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy))
			{
				return copy;
			}
			if (value is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++)
				{
					b.SetValue(Remap(a.GetValue(i), map), i);
				}
				return b;
			}
			return value;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.roots.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Calls the method on every component of this object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>Calls the method on every component of this object and of its active children.</summary>
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		bool Broadcast(string methodName, object value)
		{
			bool found = Deliver(methodName, value);
			foreach (Transform child in transform.children.ToList())
			{
				if (child.gameObject.activeSelf)
				{
					found |= child.gameObject.Broadcast(methodName, value);
				}
			}
			return found;
		}

		bool Deliver(string methodName, object value)
		{
			bool found = false;
			foreach (Component c in components.ToList())
			{
				found |= Engine.Call(c, methodName, value);
			}
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void BroadcastMessage(string methodName, object value = null) => gameObject.BroadcastMessage(methodName, value);
	}

	/// <summary>A child keeps its offset when its parent moves; a parent's rotation and scale don't carry over.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		Transform parentTransform;

		public Vector3 localPosition;

		public Quaternion rotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				else Engine.roots.Add(gameObject);
				position = p;
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public void Translate(Vector3 translation) => position += translation;

		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wakeAt;
		internal int wakeFrame;

		internal void Step()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
				more = false;
			}
			if (!more)
			{
				Engine.coroutines.Remove(this);
				return;
			}
			wakeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			wakeFrame = Engine.frame + 1;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
