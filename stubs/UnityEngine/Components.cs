// Stand-in for the Unity engine (not Unity itself): the engine's own components.
// Nothing is drawn or played; each keeps the state that src/ sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class TextMesh : Component {
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public void SetTextureOffset(string propertyName, Vector2 offset){ mainTextureOffset = offset; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>
		/// Plays nothing in this stub; Unity plays the clip on this source, scaled by volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip){ }
		public void PlayOneShot(AudioClip clip, float volumeScale){ }
	}

	public class AnimationState {
		public int layer;
		public float length = 1;
		public float speed = 1;
		public float time;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string clip] {
			get {
				AnimationState s;
				if(!states.TryGetValue(clip, out s)){ s = new AnimationState(); states[clip] = s; }
				return s;
			}
		}
		public bool Play(){ playing = "default"; return true; }
		public bool Play(string clip){ playing = clip; this[clip].time = 0; return true; }
		public void Rewind(){ foreach(AnimationState s in states.Values) s.time = 0; }
		public void Stop(){ playing = null; }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play(){ isPlaying = true; }
	}

	public class Camera : Behaviour {
		public int cullingMask = -1;
		public static Camera main {
			get {
				GameObject go = Engine.FindTagged("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		// The pointer is kept in world units, so the screen and the world agree.
		public Ray ScreenPointToRay(Vector3 position){ return new Ray(position, new Vector3(0, 0, 1)); }
		/// <summary>
		/// Returns the point unchanged, unlike Unity, which maps screen pixels and depth through
		/// the camera into world space.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position){ return position; }
	}
}
