// Engine stand-in: the components the scripts use. Nothing is drawn, played or simulated: each
// keeps its state (what plays, which sprite, which values) for the scripts and the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5, fieldOfView = 60;

		public static Camera main
		{
			get { return GameObject.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float aspect = (float)Screen.width / Screen.height;
			var local = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Host.oneShots++; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed = 1, time;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
		public bool Play() { playing = ""; return true; }
		public bool Play(string name) { playing = name; return true; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
		internal override Component Clone()
		{
			var a = (Animation)base.Clone();
			a.states = states.ToDictionary(p => p.Key, p => new AnimationState { speed = p.Value.speed, time = p.Value.time });
			return a;
		}
	}

	public class Animator : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public Vector3 velocity, centerOfMass;
		public float mass = 1;
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, brakeTorque, motorTorque, rpm;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
		public void SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime); }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		List<int[]> submeshes = new List<int[]> { new int[0] };
		public int[] triangles { get { return submeshes.SelectMany(t => t).ToArray(); } set { submeshes = new List<int[]> { value }; } }
		public int subMeshCount { get { return submeshes.Count; } }
		public int[] GetTriangles(int submesh) { return submeshes[submesh]; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
		public Material material;
		public Material[] materials = new Material[0];
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour { }

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f;
		Vector3? destination;
		bool stopped;

		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public void Stop() { stopped = true; }
		public void Resume() { stopped = false; }

		void Update()
		{
			if (destination == null || stopped) return;
			Vector3 gap = destination.Value - transform.position;
			transform.position = transform.position + Vector3.ClampMagnitude(gap, speed * Time.deltaTime);
		}
	}
}

namespace UnityEngine.SceneManagement
{
}
