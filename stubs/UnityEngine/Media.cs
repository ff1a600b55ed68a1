// Stand-in for Unity's animation, sound, particles, lights and renderers (UnityEngine): they keep
// their state and play for their clips' lengths; nothing is drawn or heard. Only what the game's
// scripts call, plus the host's data.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		// (host data)
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		float startTime;

		// (host data)
		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.name = newName;
			state.length = clip.length;
			states[newName] = state;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				states.TryGetValue(name, out state);
				return state;
			}
		}

		// A clip already playing goes on from where it is.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
				return false;
			if (state != playing || !isPlaying)
			{
				playing = state;
				startTime = Time.time;
			}
			return true;
		}

		public bool isPlaying
		{
			get { return playing != null && (Time.time - startTime) * playing.speed < playing.length; }
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && playing.name == name;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		Dictionary<int, float> layerWeights = new Dictionary<int, float>();

		// (host) The state CrossFade last went to.
		public string state;

		public void SetTrigger(string name)
		{
			// A trigger set in this stub stays true and is never consumed, unlike Unity, where a
			// transition that uses it resets it.
			parameters[name] = true;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			return parameters.ContainsKey(name) && (bool)parameters[name];
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public float GetFloat(string name)
		{
			return parameters.ContainsKey(name) ? (float)parameters[name] : 0;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			// transitionDuration is ignored in this stub and the state changes at once, whereas
			// Unity blends into it over that time.
			state = stateName;
		}

		public void SetLayerWeight(int layerIndex, float weight)
		{
			layerWeights[layerIndex] = weight;
		}

		public float GetLayerWeight(int layerIndex)
		{
			return layerWeights.ContainsKey(layerIndex) ? layerWeights[layerIndex] : 0;
		}
	}

	public class AudioClip : Object
	{
		// (host data)
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		// Until Stop.
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Light : Behaviour
	{
		public Color color;
		public float intensity;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			return offsets[propertyName];
		}
	}
}
