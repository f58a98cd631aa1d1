// Stand-in for the Unity engine's built-in components the scripts use: Camera (orthographic), Collider (a box),
// Rigidbody (velocity and drag), SpriteRenderer, TextMesh, AudioSource, ParticleSystem and Animator (states
// with a length and an optional animation event), and the assets Sprite and AudioClip. Nothing is drawn or
// heard: the state is kept so that scripts, the player and tests can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Behaviours<Camera>())
					if (c.enabled && !c.destroyed && Engine.IsLive(c.gameObject) && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
		float UnitsPerPixel { get { return orthographicSize * 2f / pixelHeight; } }
		/// <summary>
		/// Every camera is treated as orthographic and its rotation is ignored, unlike Unity, which
		/// applies the camera's projection and rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (p.y - pixelHeight / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (w.y - c.y) / UnitsPerPixel + pixelHeight / 2f, w.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Colliders start as triggers in this stub, while in Unity isTrigger starts off.
		/// </summary>
		public bool isTrigger = true;
		public Vector3 size = Vector3.one;
		public Vector3 center;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
		/// <summary>
		/// The overlap test uses axis-aligned boxes and ignores rotation, unlike Unity's box
		/// colliders.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			Vector3 sa = Vector3.Scale(size, transform.lossyScale), sb = Vector3.Scale(other.size, other.transform.lossyScale);
			return Math.Abs(a.x - b.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
				&& Math.Abs(a.y - b.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
				&& Math.Abs(a.z - b.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
		}
	}

	/// <summary>
	/// No gravity acts on this Rigidbody, unlike Unity's, which falls by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public TextAnchor anchor;
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public static readonly List<string> Played = new List<string>();
		public AudioClip clip;
		public float volume = 1f;
		public float time;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; time = isPlaying ? time : 0; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { if (clip != null) Played.Add(clip.name); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public int nameHash { get { return Animator.StringToHash(name); } }
		public float normalizedTime { get; internal set; }
		public bool IsName(string stateName) { return name == stateName; }
	}

	public class Animator : Behaviour
	{
		class State { public float length = 1f; public string animationEvent; }
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		Dictionary<string, State> states = new Dictionary<string, State>();
		string current;
		float elapsed;
		bool eventSent;
		public float speed = 1f;

		// Declares a state: its length in seconds and the method its animation event calls at the end.
		public void AddState(string name, float length, string animationEvent = null)
		{
			states = new Dictionary<string, State>(states);
			states[name] = new State { length = length, animationEvent = animationEvent };
			if (current == null) current = name;
		}

		public static int StringToHash(string name)
		{
			int hash = 0;
			foreach (char c in name ?? "") hash = unchecked(hash * 31 + c);
			names[hash] = name;
			return hash;
		}
		public string CurrentState { get { return current; } }
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			StringToHash(stateName);
			current = stateName;
			elapsed = normalizedTime * Length;
			eventSent = false;
		}
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			Play(names.TryGetValue(stateNameHash, out string n) ? n : stateNameHash.ToString(), layer, normalizedTime);
		}
		float Length { get { return current != null && states.TryGetValue(current, out State s) ? s.length : 1f; } }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { name = current, normalizedTime = elapsed / Length };
		}

		internal void Advance(float dt)
		{
			if (current == null) return;
			elapsed += dt * speed;
			if (!eventSent && elapsed >= Length && states.TryGetValue(current, out State s) && s.animationEvent != null)
			{
				eventSent = true;
				Engine.SendToObject(gameObject, s.animationEvent);
			}
		}
	}
}
