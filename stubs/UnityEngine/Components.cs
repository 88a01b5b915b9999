// Stand-in for the Unity engine's built-in components: Transform, colliders, Rigidbody,
// Animation, audio, renderers and materials. No rendering and no sound: they keep the state
// that the scripts set and read.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				else Engine.roots.Add(gameObject);
			}
		}

		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
		public Quaternion rotation { get { return parent == null ? localRotation : parent.rotation * localRotation; } }
		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parent == null ? v : parent.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parent != null) p = parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		// Moves along the object's own axes, as Unity's default Space.Self.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
	}

	public class Collider : Component
	{
		internal virtual bool Bounds(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }
	}

	// Axis-aligned in world space: the box's rotation is left out.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal override bool Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(transform.lossyScale, size);
			Vector3 half = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)) / 2;
			min = c - half;
			max = c + half;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public float time;
		public bool enabled;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null) this.clip = clip;
		}

		public bool Play() { return clip != null && Play(states.Find(s => s.clip == clip).name); }

		// Stops the other clips and plays this one from its start.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in states) s.enabled = false;
			state.time = 0;
			state.enabled = true;
			return true;
		}

		internal override void Tick()
		{
			foreach (AnimationState s in states)
				if (s.enabled && (s.time += Time.deltaTime * s.speed) >= s.length) s.enabled = false;
		}

		internal override Component Copy()
		{
			Animation a = (Animation)base.Copy();
			a.states = states.ConvertAll(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed });
			return a;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// Nothing is heard: the stand-in has no sound.
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
