// Stand-in for what Unity hands to a device: sound (AudioSource logs what it would play), rendering, physics
// (forces are stored), colliders, layers, the movie player and the Android bridge. Nothing here is shown or heard.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object { }
	public class Texture : Object { protected Texture() { } }
	public class Texture2D : Texture { public Texture2D(int width, int height) { } }
	public class Material : Object { public Texture mainTexture; }

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; Debug.Log("AudioSource.Play " + clip); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource.PlayOneShot " + clip); }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Collision { }

	[System.Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public Vector3 force;
		public void AddForce(float x, float y, float z, ForceMode mode) { force = force + new Vector3(x, y, z); }
	}

	public class ParticleSystem : Component {
		public float startLifetime = 1f;
		public float duration = 1f;
		public void Play() { }
	}

	public static class LayerMask {
		static readonly List<string> names = new List<string> { "Default" };
		/// <summary>
		/// An unknown layer name is added and its new index returned in this stub, while Unity
		/// returns -1 for a name with no layer.
		/// </summary>
		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public static class Handheld {
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) {
			Debug.Log("Handheld.PlayFullScreenMovie " + path);
			return true;
		}
	}

	public class AndroidJavaObject {
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) { }
	}
}
