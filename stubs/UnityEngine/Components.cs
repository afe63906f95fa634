// Stand-in for the Unity engine: renderers, audio, animation, physics components and assets. State only:
// nothing is drawn, heard or simulated.
namespace UnityEngine {
	public class Texture : Object { }

	public sealed class MovieTexture : Texture {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public sealed class Material : Object {
		public Color color = new Color(1, 1, 1);
		public int renderQueue;
	}

	public sealed class AudioClip : Object {
		public float length;
	}

	// No camera culling: an enabled renderer counts as visible.
	public class Renderer : Component {
		Material ownMaterial;
		public bool enabled = true;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
		public bool isVisible { get { return enabled; } }
	}

	public sealed class MeshRenderer : Renderer { }
	public sealed class SkinnedMeshRenderer : Renderer { }
	public sealed class ParticleRenderer : Renderer { }

	public sealed class ParticleEmitter : Component {
		public bool emit = true;
	}

	public sealed class TextMesh : Component {
		public string text;
		public Color color;
	}

	public sealed class Light : Behaviour { }

	public enum PlayMode { StopSameLayer, StopAll }

	public sealed class Animation : Behaviour {
		string playing;
		public bool isPlaying { get { return playing != null; } }
		public void Play(string animation) { playing = animation; }
		public void Play(string animation, PlayMode mode) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	// Setting a different clip stops the source, as in Unity.
	public sealed class AudioSource : Behaviour {
		AudioClip current;
		public bool isPlaying { get; private set; }
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, pitch = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;

		public AudioClip clip {
			get { return current; }
			set { if (!ReferenceEquals(value, current)) isPlaying = false; current = value; }
		}

		public void Play() { isPlaying = current != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider {
		public Vector3 size, center;
	}

	public sealed class SphereCollider : Collider {
		public float radius;
	}

	public sealed class Rigidbody : Component {
		public Vector3 velocity;
	}
}
