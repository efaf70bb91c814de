// Stand-in for Unity's legacy Animation: clips by name with lengths, states whose time advances with the frames (no poses are computed).
// A name the Animation does not hold gets a placeholder clip of length 0; a .prefab gives clips with `path.Animation.clip_<name> = <length>`.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
	}

	public class AnimationState : TrackedReference
	{
		internal Animation owner;
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public float length { get { return clip.length; } }
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
		public float normalizedSpeed
		{
			get { return speed * length; }
			set { speed = length > 0f ? value / length : value; }
		}
		/// <summary>
		/// Mixing transforms are not recorded in this stub; in Unity they limit the state to that
		/// part of the hierarchy.
		/// </summary>
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		public void RemoveMixingTransform(Transform mix) { }

		internal WrapMode Mode
		{
			get
			{
				if (wrapMode != WrapMode.Default) return wrapMode;
				if (owner.wrapMode != WrapMode.Default) return owner.wrapMode;
				return clip.wrapMode;
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationClip m_Clip;

		public bool playAutomatically { get; set; } = true;
		public bool animatePhysics { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationCullingType cullingType { get; set; }
		public Bounds localBounds { get; set; }

		public AnimationClip clip
		{
			get { return m_Clip; }
			set
			{
				m_Clip = value;
				if ((object)value != null && State(value.name, false) == null) Add(value, value.name);
			}
		}

		/// <summary>
		/// Unity's indexer gives null for a name the Animation does not hold, and Play returns
		/// false for it; in this stub both carry on with the placeholder state, so Play with a name
		/// always returns true.
		/// </summary>
		public AnimationState this[string name] { get { return State(name, true); } }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
		public int GetClipCount() { return states.Count; }
		public AnimationClip GetClip(string name) { AnimationState s = State(name, false); return s == null ? null : s.clip; }

		AnimationState State(string name, bool create)
		{
			foreach (AnimationState s in states) if (s.name == name) return s;
			if (!create) return null;
			return Add(new AnimationClip { name = name }, name);
		}

		AnimationState Add(AnimationClip c, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			var st = new AnimationState { owner = this, clip = c, name = newName };
			states.Add(st);
			return st;
		}
		public void AddClip(AnimationClip clip, string newName) { Add(clip, newName); }
		/// <summary>
		/// The frame range and loop frame are ignored and the whole clip is added, while Unity cuts
		/// a new clip from those frames.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { Add(clip, newName); }
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { Add(clip, newName); }
		public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
		public void RemoveClip(AnimationClip clip) { states.RemoveAll(s => ReferenceEquals(s.clip, clip)); }

		public bool isPlaying { get { foreach (AnimationState s in states) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = State(name, false); return s != null && s.enabled; }

		public bool Play() { return Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return (object)m_Clip != null && Play(m_Clip.name, mode); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState st = State(animation, true);
			foreach (AnimationState s in states)
				if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) { s.enabled = false; s.time = 0f; }
			if (!st.enabled) st.time = 0f;
			st.enabled = true;
			st.weight = 1f;
			return true;
		}
		/// <summary>
		/// CrossFade here, and Blend below, take effect at once with the fade length ignored, while
		/// Unity fades the weights over that time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Blend(string animation) { Blend(animation, 1f, 0.3f); }
		public void Blend(string animation, float targetWeight) { Blend(animation, targetWeight, 0.3f); }
		public void Blend(string animation, float targetWeight, float fadeLength)
		{
			AnimationState st = State(animation, true);
			if (!st.enabled) st.time = 0f;
			st.enabled = true;
			st.weight = targetWeight;
		}
		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
		/// <summary>
		/// This stub plays the animation at once and returns the named state itself, while Unity
		/// waits for the others as QueueMode says and plays a separate queued copy of the state.
		/// </summary>
		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			Play(animation, mode);
			return State(animation, true);
		}
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = State(name, false); if (s != null) { s.enabled = false; s.time = 0f; } }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = State(name, false); if (s != null) s.time = 0f; }
		public void Sample() { }
		public void SyncLayer(int layer) { }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode m = s.Mode;
				if (m == WrapMode.Loop || m == WrapMode.PingPong) continue;
				float len = s.length;
				if (m == WrapMode.ClampForever) { if (s.time > len) s.time = len; continue; }
				if ((s.speed >= 0f && s.time >= len) || (s.speed < 0f && s.time <= 0f)) { s.enabled = false; s.time = 0f; }
			}
		}

		internal override void AfterClone(Component source, Func<Object, Object> remap)
		{
			states = new List<AnimationState>();
			foreach (AnimationState s in ((Animation)source).states)
				states.Add(new AnimationState
				{
					owner = this, clip = s.clip, name = s.name, enabled = s.enabled, time = s.time, speed = s.speed,
					weight = s.weight, layer = s.layer, wrapMode = s.wrapMode, blendMode = s.blendMode
				});
		}
	}
}
