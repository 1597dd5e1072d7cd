// Stand-in for the Unity engine (not Unity): the built-in components the scripts use. Nothing is
// drawn or heard; each keeps what was asked of it so that the host can see it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;
		public bool flipX;
	}

	public class Camera : Behaviour { }

	public class AudioClip : Object
	{
		/// <summary>Seconds; set by the host.</summary>
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		readonly List<AudioClip> played = new List<AudioClip>();
		public IReadOnlyList<AudioClip> Played { get { return played; } }
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>No controller: a state is current from Play until another is played.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public string state { get; private set; }

		public void Play(string stateName) { state = stateName; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}
}
