// A stand-in for the Unity engine (not Unity): renderers, materials, colliders, rigidbodies,
// animator and audio kept as plain state; no renderer, physics engine, animation or sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string property, Color value) { colors[property] = value; }
		public void SetFloat(string property, float value) { floats[property] = value; }

		public Color GetColor(string property)
		{
			Color c;
			return colors.TryGetValue(property, out c) ? c : Color.white;
		}

		public float GetFloat(string property)
		{
			float f;
			floats.TryGetValue(property, out f);
			return f;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material(Shader.Find("Diffuse"));
	}

	public class PhysicMaterial : Object {}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Center()
		{
			return transform.position;
		}

		internal virtual Vector3 Extents()
		{
			return transform.localScale * 0.5f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public PhysicMaterial material;

		internal override Vector3 Extents()
		{
			Vector3 s = transform.localScale;
			return new Vector3(s.x * size.x, s.y * size.y, s.z * size.z) * 0.5f;
		}
	}

	public class SphereCollider : Collider
	{
		internal override Vector3 Extents()
		{
			Vector3 s = transform.localScale;
			float r = System.Math.Max(s.x, System.Math.Max(s.y, s.z)) * 0.5f;
			return new Vector3(r, r, r);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			AddForce(new Vector3(x, y, z), mode);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<int, float> weights = new Dictionary<int, float>();
		public float speed = 1;
		// The triggers set, in order, and the state last cross-faded to.
		public List<string> triggers = new List<string>();
		public string crossFaded;

		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
		/// <summary>
		/// The transition duration is ignored and the state name is only recorded, where Unity
		/// blends into the state over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { crossFaded = stateName; }
		public void SetLayerWeight(int layer, float weight) { weights[layer] = weight; }

		public float GetFloat(string name)
		{
			float f;
			floats.TryGetValue(name, out f);
			return f;
		}

		public float GetLayerWeight(int layer)
		{
			float f;
			weights.TryGetValue(layer, out f);
			return f;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying is set here and never turns false, since nothing is played; in Unity it goes
		/// false when the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioClip : Object {}
	public class AnimationClip : Object {}
	public class Texture2D : Object {}
}
