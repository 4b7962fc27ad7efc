// Stand-in for the Unity engine's components and assets (Camera, AudioSource, Animator, SpriteRenderer,
// TextMesh, BoxCollider2D and Physics2D, Sprite, AudioClip, RuntimeAnimatorController): only the members
// the game's scripts use. Nothing is drawn or heard; each keeps the state the scripts set, and the
// Animator fires no events (the player sends them).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	/// <summary>
	/// An orthographic camera at its object's position, orthographicSize world units from the centre to
	/// the top of the screen.
	/// </summary>
	public class Camera : Component
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get { return Engine.objects.Where (o => o.active).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		float unitsPerPixel {
			get { return 2 * orthographicSize / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 (transform.position.x + (position.x - Screen.width / 2f) * unitsPerPixel, transform.position.y + (position.y - Screen.height / 2f) * unitsPerPixel, transform.position.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return new Vector3 ((position.x - transform.position.x) / unitsPerPixel + Screen.width / 2f, (position.y - transform.position.y) / unitsPerPixel + Screen.height / 2f, position.z - transform.position.z);
		}

		internal override string State {
			get { return " rect=" + rect; }
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying;
		internal int playFrame;

		/// <summary>
		/// Starts the clip from its beginning, even while it plays, as Unity does.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
			playFrame = Time.frameCount;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		internal override string State {
			get { return " clip=" + (clip ? clip.name : "") + (isPlaying ? " playing for " + (Time.frameCount - playFrame) + " frames" : " stopped"); }
		}
	}

	public class Animator : Component
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		string state = "";

		public void Play (string stateName)
		{
			state = stateName;
		}

		public void SetBool (string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}

		internal override Object Copy ()
		{
			var copy = (Animator)base.Copy ();
			copy.bools = new Dictionary<string, bool> (bools);
			return copy;
		}

		internal override string State {
			get { return " controller=" + (runtimeAnimatorController ? runtimeAnimatorController.name : "") + " state=" + state + string.Concat (bools.Select (b => " " + b.Key + "=" + b.Value)); }
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
		public int sortingOrder;

		internal override string State {
			get { return " sprite=" + (sprite ? sprite.name : "") + " color=" + color + " order=" + sortingOrder; }
		}
	}

	public class TextMesh : Component
	{
		public string text = "";

		internal override string State {
			get { return " text=" + text; }
		}
	}

	public class Collider2D : Component
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 center;

		/// <summary>
		/// Where a ray from origin along direction enters the box (0 when it starts inside), or -1 when it
		/// misses; the box is centre and size scaled by the object, around its position.
		/// </summary>
		internal float Enter (Vector2 origin, Vector2 direction)
		{
			Vector3 position = transform.position;
			Vector3 scale = transform.localScale;
			float near = 0;
			float far = float.MaxValue;
			float[] o = { origin.x, origin.y };
			float[] d = { direction.x, direction.y };
			float[] c = { position.x + center.x * scale.x, position.y + center.y * scale.y };
			float[] half = { System.Math.Abs (size.x * scale.x) / 2, System.Math.Abs (size.y * scale.y) / 2 };
			for (int i = 0; i < 2; i++) {
				if (d[i] == 0) {
					if (System.Math.Abs (o[i] - c[i]) > half[i]) {
						return -1;
					}
				} else {
					float a = (c[i] - half[i] - o[i]) / d[i];
					float b = (c[i] + half[i] - o[i]) / d[i];
					near = System.Math.Max (near, System.Math.Min (a, b));
					far = System.Math.Min (far, System.Math.Max (a, b));
				}
			}
			return near <= far ? near : -1;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform {
			get { return collider ? collider.transform : null; }
		}
	}

	/// <summary>
	/// Queries over the BoxCollider2D bounds of the active objects.
	/// </summary>
	public static class Physics2D
	{
		static IEnumerable<BoxCollider2D> boxes {
			get { return Engine.objects.Where (o => o.active).SelectMany (o => o.components).OfType<BoxCollider2D> ().ToList (); }
		}

		public static Collider2D OverlapPoint (Vector2 point)
		{
			return boxes.FirstOrDefault (b => b.Enter (point, new Vector2 ()) == 0);
		}

		/// <summary>
		/// The nearest box along the ray; a box holding the origin is hit first.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			var hit = new RaycastHit2D ();
			float nearest = float.MaxValue;
			foreach (var box in boxes) {
				float distance = box.Enter (origin, direction);
				if (distance >= 0 && distance < nearest) {
					nearest = distance;
					hit.collider = box;
				}
			}
			return hit;
		}
	}
}
