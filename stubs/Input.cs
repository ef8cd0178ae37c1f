// Stand-in for Unity's input, screen, camera, 2D hit test, scenes and logging: not Unity, only what
// the scripts call, plus the host's mouse (MoveMouse, Press, Release).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Input
	{
		static bool held, heldLastFrame, down, up;
		public static Vector3 mousePosition { get; private set; }
		public static void MoveMouse(float x, float y) => mousePosition = new Vector3(x, y, 0f);
		public static void Press() => held = true;
		public static void Release() => held = false;
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && down;
		public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && up;

		internal static void NextFrame()
		{
			down = held && !heldLastFrame;
			up = !held && heldLastFrame;
			heldLastFrame = held;
		}

		internal static void Reset()
		{
			held = heldLastFrame = down = up = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	// Orthographic: orthographicSize is half the view height in world units, centred on the camera.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			float viewHeight = 2f * orthographicSize;
			float viewWidth = viewHeight * Screen.width / Screen.height;
			return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * viewWidth,
				centre.y + (position.y / Screen.height - 0.5f) * viewHeight, centre.z);
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(position), new Vector3(0f, 0f, 1f));
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	public struct RaycastHit2D
	{
		public Transform transform { get; internal set; }
		public static implicit operator bool(RaycastHit2D hit) => hit.transform;
	}

	public static class Physics2D
	{
		// A ray along z in a 2D scene hits the box collider under its origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (BoxCollider2D box in Object.FindObjectsOfType(typeof(BoxCollider2D)))
			{
				Vector3 centre = box.transform.position;
				if (Mathf.Abs(origin.x - centre.x) <= box.size.x / 2f && Mathf.Abs(origin.y - centre.y) <= box.size.y / 2f)
					return new RaycastHit2D { transform = box.transform };
			}
			return default;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		// Scenes are not written: every object not kept by DontDestroyOnLoad goes, and the host
		// builds the new level's objects.
		public static void LoadLevel(int index)
		{
			foreach (GameObject g in Scene.objects.ToArray())
				if (g && !g.transform.parent && !g.keep) Object.Destroy(g);
			loadedLevel = index;
			foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour))) Scene.Call(b, "OnLevelWasLoaded", index);
		}
	}

	public static class GUI
	{
		// The stand-in has no OnGUI pass, so a label draws nothing.
		public static void Label(Rect position, string text) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
