// Stand-in for the Unity components the scripts use: audio that prints what plays, camera, sprite,
// UI text and image, and 2D physics without simulation (forces change velocity, nothing moves by
// itself; Linecast tests boxes; collisions come from the host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine(FormattableString.Invariant($"play {clip?.name} at volume {volume}"));
		}

		public void Pause()
		{
			isPlaying = false;
			Console.WriteLine(FormattableString.Invariant($"pause {clip?.name} at volume {volume}"));
		}
	}

	public class Camera : Component
	{
		public float aspect;
		public float orthographicSize = 5;
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;

		public void AddForce(Vector2 force)
		{
			// Velocity changes at once and nothing moves; Unity applies forces in its next physics
			// step and integrates position and gravity.
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}

		public void AddTorque(float torque)
		{
			angularVelocity += torque * Time.fixedDeltaTime / mass;
		}
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }

		public Collision2D(GameObject other)
		{
			gameObject = other;
		}
	}

	public struct RaycastHit2D
	{
		public BoxCollider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask
	{
		static Dictionary<string, int> layers = new Dictionary<string, int>();

		public static int NameToLayer(string layerName)
		{
			// An unknown name gets a new layer from 8 up here, where Unity returns -1.
			if (!layers.TryGetValue(layerName, out int layer)) {
				layers[layerName] = layer = 8 + layers.Count;
			}
			return layer;
		}
	}

	public static class Physics2D
	{
		// Hits the first box, on an active object of a layer in the mask, that the segment touches.
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			// Gives the first hit in creation order, not the one nearest the start as Unity does.
			foreach (GameObject o in Engine.objects) {
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				if (o.activeSelf && (layerMask & 1 << o.layer) != 0 && box != null && Touches(start, end, o.transform.position, box.size)) {
					return new RaycastHit2D { collider = box };
				}
			}
			return new RaycastHit2D();
		}

		static bool Touches(Vector2 start, Vector2 end, Vector2 centre, Vector2 size)
		{
			float[] from = { start.x, start.y }, to = { end.x, end.y }, mid = { centre.x, centre.y }, half = { size.x / 2, size.y / 2 };
			float enter = 0, exit = 1;
			for (int axis = 0; axis < 2; axis++) {
				float delta = to[axis] - from[axis], min = mid[axis] - half[axis], max = mid[axis] + half[axis];
				if (delta == 0) {
					if (from[axis] < min || from[axis] > max) {
						return false;
					}
				} else {
					float t1 = (min - from[axis]) / delta, t2 = (max - from[axis]) / delta;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
			}
			return enter <= exit;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Component
	{
	}
}
