// Stand-in for Unity's built-in components and assets (rendering, audio, animation, physics, UI,
// events): plain state holders with only what the game's scripts and the start use.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>
	/// A blank placeholder with a name.
	/// </summary>
	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public class Mesh : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = { new Material() };
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
		/// <summary>
		/// Empty here, unlike Unity, which rebuilds canvas layouts.
		/// </summary>
		public static void ForceUpdateCanvases() { }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;

		public void Play(bool withChildren = true) { isPlaying = true; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void Stop() { speed = 0f; }
	}

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a new state here, unlike Unity, which gives null.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play() { return Play("default"); }
		/// <summary>
		/// This stub reports true for any name, unlike Unity, which gives false for a clip the
		/// component lacks.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class Collider2D : Behaviour
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// Pushes away from the explosion, weaker with distance; the upwards modifier lowers the
		/// explosion point so bodies are lifted.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			// Mass and the physics step are skipped: the push goes straight into velocity, unlike
			// Unity, which applies a force.
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			velocity = velocity + away.normalized * (explosionForce * (1f - distance / explosionRadius));
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Enabled colliders on active objects whose position lies within the radius.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Engine.Objects())
			{
				Collider collider = go.GetComponent<Collider>();
				// The object's position is tested, not the collider's shape as in Unity, and one
				// collider per object is found at most.
				if (go.activeInHierarchy && collider != null && collider.enabled && Vector3.Distance(go.transform.position, position) <= radius) found.Add(collider);
			}
			return found.ToArray();
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		/// <summary>
		/// This stub gives true for any name, unlike Unity, which gives false for a parameter the
		/// mixer does not expose.
		/// </summary>
		public bool SetFloat(string name, float value) { values[name] = value; return true; }
		public bool ClearFloat(string name) { return values.Remove(name); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		protected readonly List<Delegate> listeners = new List<Delegate>();

		// The listeners the start adds stand for the inspector's persistent ones.
		public int GetPersistentEventCount() { return listeners.Count; }

		public Object GetPersistentTarget(int index) { return listeners[index].Target as Object; }

		public string GetPersistentMethodName(int index) { return listeners[index].Method.Name; }

		/// <summary>
		/// Instantiate's copy: listeners on objects inside the copied hierarchy move to the copies.
		/// </summary>
		internal UnityEventBase Copy(Dictionary<Object, Object> copies)
		{
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (Delegate listener in listeners)
			{
				object target = Engine.Mapped(listener.Target, copies);
				copy.listeners.Add(target == listener.Target ? listener : Delegate.CreateDelegate(listener.GetType(), target, listener.Method));
			}
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>
		/// A click: onClick runs while the button is active, enabled and interactable.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			if (gameObject.activeInHierarchy && enabled && interactable) onClick.Invoke();
		}
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		bool on;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable
	{
		public float value;
	}
}
