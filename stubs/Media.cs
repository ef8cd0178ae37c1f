// Stand-in for Unity's sound, animation, material, legacy particle and UI text types: not Unity,
// only what the scripts call. Nothing is heard or drawn; each keeps its state so the host can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		AudioClip current;
		bool playing;
		float startTime, currentVolume = 1f;
		public float pitch = 1f;
		// Every clip that Play or PlayOneShot started, in order.
		public readonly List<AudioClip> played = new List<AudioClip>();

		// A new clip stops the one playing, as Unity does.
		public AudioClip clip
		{
			get => current;
			set { if (value != current) playing = false; current = value; }
		}

		public float volume { get => currentVolume; set => currentVolume = Math.Clamp(value, 0f, 1f); }
		public bool isPlaying => playing && current && Time.time < startTime + current.length;

		public void Play()
		{
			playing = true;
			startTime = Time.time;
			played.Add(current);
		}

		public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => name == state;
	}

	public class Animator : Behaviour
	{
		string state = "";
		float fadeEnd;
		public float speed = 1f;

		public void CrossFade(string stateName, float transitionDuration)
		{
			state = stateName;
			fadeEnd = Time.time + transitionDuration;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
		public bool IsInTransition(int layerIndex) => Time.time < fadeEnd;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
		public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 offset) ? offset : default;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
	}

	// The legacy particle emitter: emit switches emission; Simulate runs it forward.
	public class EllipsoidParticleEmitter : Component
	{
		public bool emit;
		// Seconds the emitter has been run forward by Simulate.
		public float simulated;
		public void Simulate(float t) => simulated += t;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		float fromAlpha = 1f, toAlpha = 1f, fadeStart, fadeDuration;
		public string text;

		// The alpha now, part way from where the last fade began toward its target.
		public float alpha => fadeDuration <= 0f ? toAlpha : Mathf.Lerp(fromAlpha, toAlpha, (Time.time - fadeStart) / fadeDuration);

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fromAlpha = this.alpha;
			toAlpha = alpha;
			fadeStart = Time.time;
			fadeDuration = duration;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem { }
}
