// Stand-in for the Unity engine's player loop (not part of the engine's API: the host that the example and the tests
// drive). Load builds a scene through the registered builder; Frame runs one frame: Start, Update, coroutines, tweens,
// OnBecameInvisible, destruction, then a requested level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Func<bool>> tweens = new List<Func<bool>>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static Action<int> builder;
		static int? levelToLoad;
		public static int frame;

		/// <summary>Registers the scene builder that Application.LoadLevel calls, and builds the level.</summary>
		public static void Load(Action<int> build, int level = 0)
		{
			builder = build;
			LoadLevel(level);
		}

		internal static void RequestLevel(int level) => levelToLoad = level;

		static void LoadLevel(int level)
		{
			levelToLoad = null;
			foreach (GameObject go in Objects().ToList())
			{
				Kill(go);
			}
			roots.Clear();
			coroutines.Clear();
			tweens.Clear();
			doomed.Clear();
			Application.loadedLevel = level;
			builder(level);
		}

		/// <summary>Takes a built object out of the scene: a prefab is never updated and never hit.</summary>
		public static void Prefab(GameObject go) => roots.Remove(go);

		/// <summary>Every object in the scene, active or not.</summary>
		public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

		static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		/// <summary>Each frame while alive holds, applies k going from 0 to 1 over the seconds; the tween
		/// stand-ins run through it.</summary>
		internal static void Tween(float seconds, Func<bool> alive, Action<float> apply)
		{
			float elapsed = 0f;
			tweens.Add(() =>
			{
				if (!alive())
				{
					return false;
				}
				elapsed += Time.deltaTime;
				float k = Math.Min(elapsed / seconds, 1f);
				apply(k);
				return k < 1f;
			});
		}

		internal static IEnumerable<T> Active<T>() where T : Component =>
			Objects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).Where(c => !c.destroyed);

		public static void Frame()
		{
			Reap();
			frame++;
			Time.time = frame * Time.deltaTime;
			List<MonoBehaviour> behaviours = Active<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in behaviours.Where(b => !b.destroyed && b.gameObject.activeInHierarchy))
			{
				Call(b, "Update", null);
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(co);
				}
				else if (frame >= co.wakeFrame && Time.time + 0.0001f >= co.wakeAt)
				{
					co.Step();
				}
			}
			tweens.RemoveAll(t => !t());
			Camera cam = Camera.main;
			foreach (Renderer r in Active<Renderer>().ToList())
			{
				bool seen = cam != null && cam.Sees(r.transform);
				if (r.visible && !seen)
				{
					foreach (Component c in r.gameObject.components.ToList())
					{
						Call(c, "OnBecameInvisible", null);
					}
				}
				r.visible = seen;
			}
			Reap();
			Input.ClearFrame();
			if (levelToLoad is int level)
			{
				LoadLevel(level);
			}
		}

		/// <summary>Carries out the destruction asked for; a Destroy from between frames counts before the next.</summary>
		static void Reap()
		{
			foreach (Object o in doomed.ToList())
			{
				if (o is GameObject go)
				{
					go.transform.parent?.children.Remove(go.transform);
					roots.Remove(go);
					Kill(go);
				}
				else if (o is Component c)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			doomed.Clear();
		}

		static void Kill(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
		}

		/// <summary>Calls a script's method by name with no or one argument, as the engine's messages do; a method
		/// that returns IEnumerator runs as a coroutine. False when the component has no such method.</summary>
		internal static bool Call(Component c, string name, object arg)
		{
			if (c.destroyed || !(c is MonoBehaviour b))
			{
				return false;
			}
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
			{
				m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(c.GetType(), name)] = m;
			}
			if (m == null)
			{
				return false;
			}
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine)
				{
					b.StartCoroutine(routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
			}
			return true;
		}
	}
}
