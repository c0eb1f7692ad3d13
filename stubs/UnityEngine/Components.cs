// Stand-in for the Unity engine (UnityEngine): the built-in components and assets. No rendering and
// no sound: each keeps its state only. AndroidJavaClass / AndroidJavaObject print their calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float w = h * Screen.width / Screen.height;
			return new Ray(transform.position, transform.rotation * new Vector3((position.x * 2 - 1) * w, (position.y * 2 - 1) * h, 1));
		}
	}

	public class Material { public Color color = Color.white; }
	public class Renderer : Component
	{
		public Material material = new Material();
		public bool isVisible { get { return gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }
	public class TextMesh : Component { public string text = ""; }
	public class GUITexture : Behaviour { public Rect pixelInset; }

	public class Texture : Object
	{
		public int width, height;
	}
	public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
	public class GUISkin : Object { }
	public class AudioClip : Object { }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1, maxDistance = 500;
		public bool loop, playOnAwake = true, isPlaying;
		bool paused;
		public AudioRolloffMode rolloffMode;
		public void Play() { isPlaying = true; paused = false; }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { isPlaying = paused = false; }
		public void Pause() { paused |= isPlaying; isPlaying = false; }
		public void UnPause() { isPlaying |= paused; paused = false; }
	}

	public static class AudioListener { public static float volume = 1; }

	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public bool isPlaying { get { return playing != null; } }
		public AnimationState this[string name] { get { if (!states.ContainsKey(name)) states[name] = new AnimationState(); return states[name]; } }
		public bool Play() { playing = "default"; return true; }
		public bool Play(string name) { playing = name; return true; }
		public void Stop() { playing = null; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float emissionRate = 10;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Light : Behaviour { public float intensity = 1, range = 10; }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collision { }
	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		// Axis-aligned slab test; a box the ray starts inside is not hit.
		internal bool Hit(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.position + center, s = transform.localScale;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { c.x - size.x * s.x / 2, c.y - size.y * s.y / 2, c.z - size.z * s.z / 2 };
			float[] hi = { c.x + size.x * s.x / 2, c.y + size.y * s.y / 2, c.z + size.z * s.z / 2 };
			float near = 0, far = float.PositiveInfinity;
			int axis = -1;
			normal = Vector3.zero;
			distance = 0;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-9) {
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (Math.Min(t1, t2) > near) {
					near = Math.Min(t1, t2);
					axis = i;
				}
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (axis < 0 || near > far)
				return false;
			distance = near;
			float[] n = new float[3];
			n[axis] = d[axis] > 0 ? -1 : 1;
			normal = new Vector3(n[0], n[1], n[2]);
			return true;
		}
	}

	public static class GUI
	{
		public static int depth;
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility { public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { } }

	public class AndroidJavaObject
	{
		protected string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Engine.output("[android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Engine.output("[android] " + className + "." + methodName + "()");
			return (T)(object)new AndroidJavaObject(className + "." + methodName);
		}
	}
}
