// A stand-in for the Unity engine (not Unity): objects, components, messages and the transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string name_t;
		internal bool destroyed;

		public virtual string name
		{
			get { return name_t; }
			set { name_t = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if(aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			if(!ReferenceEquals(o, null))
				Engine.pendingDestroy.Add(o);
		}

		public static void DestroyObject(Object o)
		{
			Destroy(o);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach(GameObject g in Engine.objects.ToArray())
				foreach(Component c in g.components)
					if(!c.destroyed && c is T)
						found.Add((T)c);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			if(c is MonoBehaviour)
				Engine.behaviours.Add(c as MonoBehaviour);
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return Attach(new T());
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
				if(!c.destroyed && c is T)
					return (T)c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SendMessage(string methodName)
		{
			Send(methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, value, true);
		}

		void Send(string methodName, object value, bool withValue)
		{
			bool found = false;
			foreach(Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if(b != null && Engine.Call(b, methodName, value, withValue))
					found = true;
			}
			if(!found)
				Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			foreach(GameObject g in Engine.objects)
				if(!g.destroyed && g.name == name)
					return g;
			return null;
		}

		/// <summary>
		/// Only a Renderer and a collider are added here; Unity also gives a primitive a MeshFilter
		/// and mesh.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject g = new GameObject(type.ToString());
			g.AddComponent<Renderer>();
			if(type == PrimitiveType.Sphere)
				g.AddComponent<SphereCollider>();
			else
				g.AddComponent<BoxCollider>();
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the coroutine up to its first yield at once; the frame goes on with the rest.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			if(r.Advance())
				Engine.routines.Add(r);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Position is the parent's position plus localPosition; parent rotation and scale are ignored.
	public class Transform : Component
	{
		Transform parent_t;
		internal List<Transform> children = new List<Transform>();
		Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent_t == null ? localPosition : parent_t.position + localPosition; }
			set { localPosition = parent_t == null ? value : value - parent_t.position; }
		}

		// Keeps the world position.
		public Transform parent
		{
			get { return parent_t; }
			set
			{
				Vector3 p = position;
				if(parent_t != null)
					parent_t.children.Remove(this);
				parent_t = value;
				if(value != null)
					value.children.Add(this);
				position = p;
			}
		}

		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = euler }; }
		}

		static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, flat) * 180 / Mathf.PI, Mathf.Atan2(d.x, d.z) * 180 / Mathf.PI, 0);
		}

		/// <summary>
		/// The angles are simply added to the Euler angles. This matches Unity's Rotate only for
		/// turns about one axis; Unity composes the rotation in local space.
		/// </summary>
		public void Rotate(Vector3 angles)
		{
			eulerAngles = euler + angles;
		}
	}
}
