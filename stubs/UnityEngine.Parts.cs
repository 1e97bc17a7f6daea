// Stand-in for the Unity engine (UnityEngine), continued: values, plain components with no rendering
// or sound, input, 2D and 3D colliders, the camera and the social platform. Only called members.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Texture : Object { }

	public class Material
	{
		public Texture mainTexture;
		public Color color;
		public Vector2 mainTextureOffset, mainTextureScale;
		// Only the main texture "_MainTex" is used.
		public void SetTextureOffset(string name, Vector2 value) { mainTextureOffset = value; }
		public void SetTextureScale(string name, Vector2 value) { mainTextureScale = value; }
		internal Material copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override void copied() { material = material.copy(); }
	}

	public class GUIText : Component
	{
		public string text;
		public Material material = new Material();
	}

	public class LineRenderer : Component
	{
		private List<Vector3> points = new List<Vector3>();
		public int positionCount { get { return points.Count; } }
		public void SetVertexCount(int count)
		{
			while(points.Count > count) points.RemoveAt(points.Count - 1);
			while(points.Count < count) points.Add(new Vector3());
		}
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points[index]; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed = 1, time;
	}

	public class Animation : Component
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private string playing;
		public AnimationState this[string name] { get { return states[name]; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(); }
		public void Play(string animation) { playing = animation; }
		public void CrossFade(string animation) { playing = animation; }
		/// <summary>
		/// In this stub a clip never ends, so IsPlaying stays true until Play or CrossFade names
		/// another clip, and CrossFade switches at once. In Unity, a clip that does not loop stops
		/// at its end, and CrossFade blends over time.
		/// </summary>
		public bool IsPlaying(string name) { return playing == name && states.ContainsKey(name); }
		internal override void copied() { states = states.ToDictionary(s => s.Key, s => new AnimationState()); }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1, spatialBlend;
		public bool isPlaying;
		/// <summary>
		/// Play only sets the flag, so isPlaying stays true until Pause or Stop. In Unity it turns
		/// false once a clip that does not loop has finished.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}

	public abstract class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal bool overlaps(BoxCollider o)
		{
			Vector3 d = transform.position - o.transform.position;
			return Math.Abs(d.x) < (size.x + o.size.x) / 2 && Math.Abs(d.y) < (size.y + o.size.y) / 2 && Math.Abs(d.z) < (size.z + o.size.z) / 2;
		}
	}

	public abstract class Collider2D : Component { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>()).FirstOrDefault(c =>
				Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2);
		}
	}

	/// <summary>
	/// An orthographic camera on a 720 x 1280 screen, 128 pixels to a world unit.
	/// </summary>
	public class Camera : Component
	{
		private const float width = 720, height = 1280, pixels = 128;
		public static Camera main { get { return Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - width / 2) / pixels, (position.y - height / 2) / pixels, position.z);
		}
		/// <summary>
		/// No projection setting is read here, unlike Unity. For example, a point at world (1.3, 0,
		/// 0) with the camera at (0, 0, -10) gives screen (526.4, 640) and z 10.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(d.x * pixels + width / 2, d.y * pixels + height / 2, d.z);
		}
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the example for one frame at a time.
	public static class Input
	{
		public static KeyCode? down, up;
		public static Touch[] now = new Touch[0];
		public static bool GetKeyDown(KeyCode key) { return down == key; }
		public static bool GetKeyUp(KeyCode key) { return up == key; }
		public static int touchCount { get { return now.Length; } }
		public static Touch GetTouch(int index) { return now[index]; }
		public static Touch[] touches { get { return now; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random
	{
		private static System.Random numbers = new System.Random();
		public static int Range(int min, int max) { return numbers.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)numbers.NextDouble() * (max - min); }
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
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
		public Color color;
	}
}
