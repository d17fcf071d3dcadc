// Stand-in for the Unity engine: the built-in components that the game calls. Nothing is drawn, played or simulated:
// each keeps the state that the scripts set and read.
namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main = new Camera();

		// Screen points are world units here.
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = position, direction = new Vector3(0f, 0f, 1f) };
		}
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1f, 1f);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		// The box collider under the point; where several overlap, the front-most (lowest z).
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Engine.scene) {
				Collider2D c = go.GetComponent<Collider2D>();
				Vector3 p = go.transform.position;
				if (c != null && System.Math.Abs(origin.x - p.x) <= c.size.x / 2 && System.Math.Abs(origin.y - p.y) <= c.size.y / 2
					&& (hit.collider == null || p.z < hit.collider.transform.position.z))
					hit.collider = c;
			}
			return hit;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component {
		public float torque;
		public void AddTorque(float torque) { this.torque += torque; }
	}

	// Plays its clip for a set length.
	public class Animation : Behaviour {
		public string clip;
		public float length;
		public bool playAutomatically = true;
		private float left;

		void Start() { if (playAutomatically) Play(); }
		void Update() { left -= Time.deltaTime; }
		public void Play() { left = length; }
		public bool IsPlaying(string name) { return name == clip && left > 0f; }
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public bool isPlaying = true;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class TextMesh : Component {
		public string text;
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		public Color color = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
		public float eventAlphaThreshold;
	}
}
