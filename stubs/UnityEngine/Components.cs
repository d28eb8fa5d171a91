// Stand-in for Unity's built-in components (Camera, colliders, Rigidbody, AudioSource, TextMesh,
// Renderer), Physics.Raycast, and the phone's Java side (AndroidJavaClass/AndroidJavaObject).
// No renderer, sound device or physics engine: each keeps the plain state its callers read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 1f;
		public float nearClipPlane = 0.3f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>Orthographic projection; the camera's rotation is not applied.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographicSize;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
				eye.y + (position.y / Screen.height * 2f - 1f) * halfHeight,
				eye.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }

		/// <summary>The nearest active, enabled BoxCollider whose box holds the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			BoxCollider best = null;
			float bestDistance = distance;
			foreach (GameObject go in Host.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					if (!box.enabled) continue;
					Vector3 scale = box.transform.lossyScale;
					Vector3 center = box.transform.position + Vector3.Scale(box.center, scale);
					Vector3 half = Vector3.Scale(box.size, scale) / 2f;
					if (Math.Abs(ray.origin.x - center.x) > Math.Abs(half.x) || Math.Abs(ray.origin.y - center.y) > Math.Abs(half.y)) continue;
					float d = Math.Abs(center.z - ray.origin.z);
					if (d <= bestDistance) { best = box; bestDistance = d; }
				}
			}
			if (best == null) return false;
			hitInfo.collider = best;
			return true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	/// <summary>Handed to OnCollisionEnter by whoever plays the physics engine.</summary>
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	/// <summary>Each frame a non-kinematic body moves by its velocity; gravity pulls it when useGravity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;

		internal void Step(float dt)
		{
			if (isKinematic || !gameObject.activeInHierarchy) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	/// <summary>No sound device: keeps what plays readable (isPlaying, clip, and every clip started).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		/// <summary>Stand-in only: every clip this source started, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; played.Add(clip); }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
	}

	/// <summary>
	/// The phone's Java side (billing, offers, share) is not here: each call is recorded in calls
	/// and answered with nothing, so no purchase is ever paid. Only the game's own GetMoney
	/// (what Java would call back) credits coins.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> calls = new List<string>();
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}
		public void Dispose() { }

		private void Record(string methodName, object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(a => "" + a)) + ")";
			calls.Add(call);
			Debug.Log("AndroidJava: " + call);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine
{
	/// <summary>No renderer: only whether it plays.</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
