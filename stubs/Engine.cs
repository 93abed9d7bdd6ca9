// Stand-in for the game engine (UnityEngine): its scene objects and a frame that the console start
// steps, with only the members that the game's scripts and the start call. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object obj, float t = 0) { Engine.destroys.Add((obj, Time.time + t)); }

		/// <summary>
		/// Copies the object with its children and components; fields that point inside the original
		/// point at the copy's counterparts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy((GameObject)original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mine))
							f.SetValue(c, mine);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the original's name in this stub, unlike Unity, which adds (Clone) to
			// it.
			var g = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = g;
			g.transform.parent = parent;
			g.transform.localPosition = original.transform.localPosition;
			g.transform.rotation = original.transform.rotation;
			g.transform.localScale = original.transform.localScale;
			foreach (var c in original.components)
			{
				var k = (Component)c.MemberwiseClone();
				if (k is Renderer r)
					r.material = (Material)r.material.MemberwiseClone();
				if (k is MonoBehaviour b)
					b.started = false;
				g.Attach(k);
				map[c] = k;
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, g.transform, map);
			return g;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		/// <summary>Stand-in only: a prefab the start keeps out of play; its copies play.</summary>
		public bool isPrefab;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeInHierarchy
		{
			get { return active && !isPrefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (var child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }

		public void StartCoroutine(string methodName)
		{
			Engine.Resume(new Engine.Call { owner = this, routine = (IEnumerator)Send(methodName) });
		}

		internal object Send(string method, params object[] args)
		{
			var m = Method(method);
			return m == null ? null : m.Invoke(this, args);
		}

		/// <summary>The script's own message handler of that name, public or not, or null.</summary>
		internal MethodInfo Method(string name) { return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }
	}

	/// <summary>Position follows the parent; rotation and scale are the object's own.</summary>
	public class Transform
	{
		public GameObject gameObject;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		/// <summary>
		/// Rotation and scale here are the object's own and do not follow the parent's, unlike
		/// Unity, where a child turns and scales with its parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// World position here is the parent's position plus localPosition, ignoring the
			// parent's rotation and scale, which Unity applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
	}

	/// <summary>
	/// Stand-in only: the scene and the frame. A frame at a fixed 60 a second runs Start on new
	/// components, OnCollisionEnter, Update, due invokes and coroutines, OnGUI, then due destroys.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Call> routines = new List<Call>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		/// <summary>The scenes that Application.LoadLevel builds, by name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>The labels that the last frame's OnGUI drew.</summary>
		public static readonly List<(string text, Color color)> labels = new List<(string, Color)>();
		internal static string level;
		public static bool quit;

		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, rate;
		}

		public static void Frame()
		{
			// Each frame here lasts a fixed timeScale/60 seconds, unlike Unity, which measures
			// real frame time.
			Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			var behaviours = components.OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours)
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Send("Start");
				}
			Collide();
			foreach (var b in Playing(behaviours))
				b.Send("Update");
			foreach (var i in invokes.ToList())
				if (invokes.Contains(i) && i.due <= Time.time)
				{
					i.due += i.rate;
					i.owner.Send(i.method);
				}
			foreach (var r in routines.ToList())
				if (r.due <= Time.time)
				{
					routines.Remove(r);
					Resume(r);
				}
			labels.Clear();
			foreach (var b in Playing(behaviours))
				b.Send("OnGUI");
			foreach (var d in destroys.ToList())
				if (d.at <= Time.time)
				{
					destroys.Remove(d);
					((GameObject)d.obj).transform.parent = null;
					Drop((GameObject)d.obj);
				}
			Input.keyDown = null;
			Input.mouseDown = false;
			if (level != null)
				Load(level);
		}

		/// <summary>Clears the scene and builds the named one.</summary>
		public static void Load(string name)
		{
			foreach (var g in objects.ToList())
				Drop(g);
			destroys.Clear();
			level = null;
			scenes[name]();
		}

		static IEnumerable<MonoBehaviour> Playing(List<MonoBehaviour> behaviours)
		{
			return behaviours.Where(b => b.started && b.gameObject.activeInHierarchy);
		}

		internal static void Resume(Call r)
		{
			if (!r.routine.MoveNext())
				return;
			r.due = Time.time + ((r.routine.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}

		static void Drop(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (var c in g.components)
			{
				c.destroyed = true;
				components.Remove(c);
				invokes.RemoveAll(i => i.owner == c);
				routines.RemoveAll(r => r.owner == c);
			}
			foreach (var child in g.transform.children)
				Drop(child.gameObject);
		}

		/// <summary>
		/// Any overlap of two active boxes sends OnCollisionEnter here with no Rigidbody needed,
		/// unlike Unity's physics.
		/// </summary>
		static void Collide()
		{
			var colliders = components.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
			{
				var handlers = a.gameObject.components.OfType<MonoBehaviour>()
					.Where(b => b.started && b.Method("OnCollisionEnter") != null).ToList();
				if (handlers.Count == 0)
					continue;
				foreach (var b in colliders)
					if (b != a && a.Overlaps(b))
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
							foreach (var h in handlers)
								h.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					}
			}
			touching = now;
		}
	}
}
