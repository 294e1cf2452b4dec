// Stand-in for Unity's legacy Animation: clips by name with a length, layers and wrap modes; written from the scripts' calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		/// <summary>
		/// Settable here; in Unity, AnimationClip.length is read-only and comes from the clip's
		/// keys.
		/// </summary>
		public float length;
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
		public float speed = 1;
		internal float length, time;
		internal bool playing;
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values)
					if (s.playing)
						return true;
				return false;
			}
		}

		public bool IsPlaying(string name) => this[name]?.playing == true;

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null)
				return false;
			foreach (AnimationState other in states.Values)
				if (other != s && other.layer == s.layer)
					other.playing = false;
			if (!s.playing)
				s.time = 0;
			s.playing = true;
			return true;
		}

		/// <summary>
		/// fadeLength is ignored and the clip switches at once, while Unity blends over fadeLength
		/// seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) => Play(animation);

		public void Stop()
		{
			foreach (AnimationState s in states.Values)
				s.playing = false;
		}

		public void Stop(string name)
		{
			if (this[name] != null)
				this[name].playing = false;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values)
				if (s.playing)
				{
					s.time += deltaTime * s.speed;
					if (s.wrapMode != WrapMode.Loop && s.time >= s.length)
						s.playing = false;
				}
		}

		internal override Component Clone()
		{
			var c = (Animation)base.Clone();
			c.states = new Dictionary<string, AnimationState>();
			foreach (var kv in states)
				c.states[kv.Key] = kv.Value.Copy();
			return c;
		}
	}
}
