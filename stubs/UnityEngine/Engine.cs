// A stand-in for the Unity engine (not Unity): the host-facing frame, the plain physics step,
// destroys, level loading and the reset between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static string pendingLevel;
		internal static List<string> pendingAdditive = new List<string>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static GameObject hovered, pressed;

		// Builds a level's objects; Application.LoadLevel and LoadLevelAdditive reach it.
		public static Action<string> levelBuilder;
		// The labels drawn by the last OnGUI pass.
		public static List<string> labels = new List<string>();

		/// <summary>
		/// Besides Start, Update and OnGUI, only physics and mouse messages reach scripts. Awake,
		/// OnEnable, FixedUpdate, LateUpdate and OnDestroy, which Unity also calls, never run here.
		/// Physics steps once a frame by the scaled frame time, instead of on Unity's fixed
		/// timestep.
		/// </summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			for(bool any = true; any;)
			{
				any = false;
				foreach(MonoBehaviour b in behaviours.ToArray())
				{
					if(!b.started && b.enabled && !b.destroyed)
					{
						b.started = any = true;
						Call(b, "Start", null, false);
					}
				}
			}
			PhysicsStep(Time.deltaTime);
			Pointer();
			foreach(MonoBehaviour b in behaviours.ToArray())
				if(b.started && b.enabled && !b.destroyed)
					Call(b, "Update", null, false);
			foreach(Routine r in routines.ToArray())
				if(r.owner.destroyed || (Time.time + 1e-4f >= r.until && !r.Advance()))
					routines.Remove(r);
			labels.Clear();
			foreach(MonoBehaviour b in behaviours.ToArray())
			{
				if(b.started && b.enabled && !b.destroyed)
				{
					GUILayout.nextY = 0;
					Call(b, "OnGUI", null, false);
				}
			}
			DestroyPending();
			if(pendingLevel != null)
				Load(pendingLevel);
			foreach(string level in pendingAdditive.ToArray())
				levelBuilder(level);
			pendingAdditive.Clear();
			Input.EndFrame();
		}

		// Destroys every object and builds the level at once.
		public static void Load(string level)
		{
			Clear();
			Application.loadedLevelName = level;
			levelBuilder(level);
		}

		static void Clear()
		{
			foreach(GameObject g in objects.ToArray())
				Kill(g);
			behaviours.Clear();
			routines.Clear();
			contacts.Clear();
			pendingDestroy.Clear();
			pendingLevel = null;
			pendingAdditive.Clear();
			hovered = pressed = null;
		}

		public static void Reset()
		{
			Clear();
			Application.loadedLevelName = "";
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Reset();
			PlayerPrefs.path = null;
			PlayerPrefs.DeleteAll();
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.quitRequested = false;
			Screen.fullScreen = false;
			GUI.skin = new GUISkin();
			labels.Clear();
		}

		// Calls the most derived method of that name, public or private, of the behaviour's class.
		internal static bool Call(MonoBehaviour b, string name, object value, bool withValue)
		{
			MethodInfo m;
			if(!messages.TryGetValue((b.GetType(), name), out m))
			{
				for(Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach(MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if(candidate.Name == name && candidate.GetParameters().Length <= 1)
							m = candidate;
				messages[(b.GetType(), name)] = m;
			}
			if(m == null)
				return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { withValue ? value : null });
			}
			catch(TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Console.WriteLine(e.InnerException);
			}
			return true;
		}

		static void DestroyPending()
		{
			while(pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach(Object o in list)
				{
					if(o is GameObject)
						Kill((GameObject)o);
					else if(o is Component && !(o is Transform))
					{
						o.destroyed = true;
						((Component)o).gameObject.components.Remove((Component)o);
					}
					else
						o.destroyed = true;
				}
			}
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void Kill(GameObject g)
		{
			if(g.destroyed)
				return;
			g.destroyed = true;
			foreach(Component c in g.components)
				c.destroyed = true;
			foreach(Transform child in g.transform.children.ToArray())
				Kill(child.gameObject);
			g.transform.parent = null;
			objects.Remove(g);
		}

		static void PhysicsStep(float dt)
		{
			List<Collider> colliders = new List<Collider>();
			foreach(GameObject g in objects.ToArray())
			{
				foreach(Component c in g.components.ToArray())
				{
					if(c is Collider && ((Collider)c).enabled)
						colliders.Add((Collider)c);
					Rigidbody rb = c as Rigidbody;
					if(rb != null)
						Move(rb, dt);
				}
			}
			// Pairs in creation order, at least one of them with its own Rigidbody.
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			bool[] moving = colliders.ConvertAll(c => c.rigidbody != null).ToArray();
			for(int i = 0; i < colliders.Count; i++)
			{
				if(!moving[i])
					continue;
				for(int j = 0; j < colliders.Count; j++)
				{
					Collider a = colliders[Math.Min(i, j)];
					Collider b = colliders[Math.Max(i, j)];
					if((!moving[j] || j > i) && a.gameObject != b.gameObject && Touch(a, b))
						now.Add((a, b));
				}
			}
			// Triggers hear only OnTriggerEnter here; OnTriggerStay and OnTriggerExit, which Unity
			// sends, are never sent.
			foreach((Collider a, Collider b) in now)
			{
				if(a.isTrigger || b.isTrigger)
				{
					if(!contacts.Contains((a, b)))
					{
						Quiet(b.gameObject, "OnTriggerEnter", a);
						Quiet(a.gameObject, "OnTriggerEnter", b);
					}
				}
				else
				{
					string message = contacts.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
					Deliver(a, b, message);
				}
			}
			foreach((Collider a, Collider b) in contacts)
				if(!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger && !a.destroyed && !b.destroyed)
					Deliver(a, b, "OnCollisionExit");
			contacts = now;
		}

		// The newer object hears of the contact first.
		static void Deliver(Collider a, Collider b, string message)
		{
			Quiet(b.gameObject, message, new Collision { gameObject = a.gameObject });
			Quiet(a.gameObject, message, new Collision { gameObject = b.gameObject });
		}

		// Physics messages go only to the behaviours that have them.
		static void Quiet(GameObject g, string message, object value)
		{
			foreach(Component c in g.components.ToArray())
				if(c is MonoBehaviour)
					Call((MonoBehaviour)c, message, value, true);
		}

		// In place of the camera's ray cast: the first live object whose enabled collider's box,
		// seen along z, holds the mouse position, one world unit a pixel.
		static void Pointer()
		{
			GameObject under = null;
			foreach(GameObject g in objects)
			{
				Collider c = g.collider;
				if(c == null || !c.enabled)
					continue;
				Vector3 d = Input.mousePosition - c.Center();
				Vector3 e = c.Extents();
				if(Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y)
				{
					under = g;
					break;
				}
			}
			// Only OnMouseEnter, OnMouseExit, OnMouseDown and OnMouseUp are sent here; Unity also
			// sends OnMouseOver, OnMouseDrag and OnMouseUpAsButton.
			if(under != hovered)
			{
				if(hovered != null && !hovered.destroyed)
					Quiet(hovered, "OnMouseExit", null);
				if(under != null)
					Quiet(under, "OnMouseEnter", null);
				hovered = under;
			}
			if(Input.GetMouseButtonDown(0))
			{
				pressed = under;
				if(under != null)
					Quiet(under, "OnMouseDown", null);
			}
			else if(!Input.GetMouseButton(0) && pressed != null)
			{
				if(!pressed.destroyed)
					Quiet(pressed, "OnMouseUp", null);
				pressed = null;
			}
		}

		/// <summary>
		/// Bodies here only move, fall and land on the tops of static colliders. There is no
		/// push-out from the sides or from other rigidbodies and no rotation, where Unity resolves
		/// overlaps between all solid colliders.
		/// </summary>
		static void Move(Rigidbody rb, float dt)
		{
			Transform t = rb.transform;
			Collider own = rb.collider;
			float bottomBefore = own == null ? 0 : own.Center().y - own.Extents().y;
			if(rb.useGravity)
				rb.velocity.y -= 9.81f * dt;
			Vector3 step = rb.velocity * dt;
			int frozen = (int)rb.constraints;
			if((frozen & 2) != 0) step.x = 0;
			if((frozen & 4) != 0) step.y = 0;
			if((frozen & 8) != 0) step.z = 0;
			t.position = t.position + step;
			if(!rb.useGravity || rb.velocity.y > 0 || own == null || !own.enabled || own.isTrigger)
				return;
			// Resting: set on the top of a static collider that the bottom was at most 0.1 below.
			float best = float.NegativeInfinity;
			foreach(GameObject g in objects)
			{
				Collider c = g.collider;
				if(c == null || g == rb.gameObject || !c.enabled || c.isTrigger || g.rigidbody != null || !Touch(own, c))
					continue;
				float top = c.Center().y + c.Extents().y;
				if(bottomBefore >= top - 0.1f && top > best)
					best = top;
			}
			if(best > float.NegativeInfinity)
			{
				t.position = t.position + new Vector3(0, best - (own.Center().y - own.Extents().y), 0);
				rb.velocity.y = 0;
			}
		}

		static bool Touch(Collider a, Collider b)
		{
			Vector3 d = a.Center() - b.Center();
			Vector3 e = a.Extents() + b.Extents();
			return Math.Abs(d.x) <= e.x + 1e-4f && Math.Abs(d.y) <= e.y + 1e-4f && Math.Abs(d.z) <= e.z + 1e-4f;
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal float until;

			// Runs to the next yield; WaitForSeconds counts scaled time, null waits one frame.
			internal bool Advance()
			{
				if(!body.MoveNext())
					return false;
				WaitForSeconds wait = body.Current as WaitForSeconds;
				until = Time.time + (wait == null ? 1e-3f : wait.seconds);
				return true;
			}
		}
	}
}
