// Stand-in for Unity 4's built-in components: camera, light, text mesh, renderer, physics (box
// colliders and raycasts), audio, movie, animator and navigation. Written from what the game's
// scripts call; rendering, animation and rigidbody motion are not simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float x = (2f * position.x / Screen.width - 1f) * tan * Screen.width / Screen.height;
			float y = (2f * position.y / Screen.height - 1f) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float range = 10f;
		public float intensity = 1f;
	}

	public class TextMesh : Component
	{
		string shown;
		public Color color = Color.white;
		public string text
		{
			get { return shown; }
			set
			{
				PlayerLoop.ShowText(this, shown, value);
				shown = value;
			}
		}
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		/// <summary>
		/// Play only sets isPlaying, which nothing here clears, while Unity's particle system stops
		/// playing once a non-looping system finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		/// <summary>
		/// Keys are joined by straight lines, while Unity blends them along each key's tangents;
		/// before the first key and after the last the end values hold.
		/// </summary>
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}

	public class CharacterController : Collider { }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public override string ToString() { return value.ToString(); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		bool kinematic;
		// A kinematic body is moved by no force, so it keeps no velocity.
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) velocity = Vector3.zero; }
		}
		public bool useGravity = true;
		public Vector3 velocity;
		/// <summary>
		/// The force goes straight into velocity, whatever the mode and with no mass, and torque is
		/// dropped; Unity divides a force by mass and, in Force mode, scales it by the physics
		/// step.
		/// </summary>
		public void AddRelativeForce(Vector3 force, ForceMode mode) { velocity += transform.TransformDirection(force); }
		public void AddRelativeTorque(Vector3 torque) { }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }
		/// <summary>
		/// Every live collider is tested as an axis-aligned box of its object's lossyScale around
		/// its position, ignoring rotation and the collider's own shape and size, which Unity does
		/// use.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (var g in PlayerLoop.objects)
			{
				var c = g.collider;
				if (!g.live || c == null || !c.enabled || (layerMask & (1 << g.layer)) == 0) continue;
				Vector3 center = g.transform.position, half = g.transform.lossyScale / 2f;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				Vector3 normal = Vector3.zero;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Axis(origin - center, axis), d = Axis(direction, axis), h = Math.Abs(Axis(half, axis));
					if (Math.Abs(d) < 1e-7f) { miss = Math.Abs(o) > h; continue; }
					float t1 = (-h - o) / d, t2 = (h - o) / d;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near)
					{
						near = t1;
						normal = Vector3.zero;
						SetAxis(ref normal, axis, d > 0 ? -1 : 1);
					}
					far = Math.Min(far, t2);
					miss = near > far;
				}
				if (miss || near < 0 || near > distance || near >= hit.distance) continue;
				hit = new RaycastHit { distance = near, point = origin + direction * near, normal = normal, collider = c };
			}
			return hit.collider != null;
		}
		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
		static void SetAxis(ref Vector3 v, int axis, float value) { if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		float level = 1f;
		float endTime = -1f;
		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
		// A delayed clip counts as playing from the call, so a script that waits for silence does
		// not start it again during the delay.
		public bool isPlaying { get { return Time.time < endTime; } }

		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			if (clip == null) return;
			// The end time ignores pitch, while in Unity a pitch above 1 shortens playback.
			endTime = Time.time + delay + clip.length;
			PlayerLoop.Print(name + " plays " + clip.name);
		}
		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) PlayerLoop.Print(name + " plays " + oneShot.name);
		}
		public void Stop() { endTime = -1f; }
	}

	public class Texture : Object { }

	public class MovieTexture : Texture
	{
		public float duration;
		float endTime = -1f;
		public MovieTexture(string name, float duration) { this.name = name; this.duration = duration; }
		public bool isPlaying { get { return Time.time < endTime; } }
		public void Play() { endTime = Time.time + duration; }
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public Vector3 lookAtPosition;
		public float lookAtWeight;
		public Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetLookAtPosition(Vector3 position) { lookAtPosition = position; }
		public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
		public void SetIKPositionWeight(AvatarIKGoal goal, float weight) { ikWeights[goal] = weight; }
		public void SetIKRotationWeight(AvatarIKGoal goal, float weight) { }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { }
	}

	public class NavMeshObstacle : Behaviour { }

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updateRotation = true;
		public Vector3 velocity;
		public Vector3 destination;
		bool hasDestination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
			return true;
		}

		// An agent that is enabled puts its object on the navmesh.
		void OnEnable()
		{
			NavMeshHit hit;
			NavMesh.SamplePosition(transform.position, out hit, 100, 1);
			transform.position = hit.position;
		}

		internal void Move(float step)
		{
			velocity = Vector3.zero;
			if (!hasDestination) return;
			Vector3 offset = destination - transform.position;
			offset.y = 0;
			float distance = offset.magnitude;
			if (distance <= stoppingDistance) return;
			Vector3 motion = offset.normalized * Math.Min(speed * step, distance);
			transform.position += motion;
			velocity = motion / step;
			if (updateRotation) transform.rotation = Quaternion.LookRotation(motion);
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		/// <summary>
		/// Any point counts as found here and is put at height 0, while Unity returns the nearest
		/// point on the baked navmesh and false when none lies within maxDistance.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
			return true;
		}
	}
}
