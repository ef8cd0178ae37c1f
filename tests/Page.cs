using UnityEngine;
using Xunit;

// The stand-in's state is static, as Unity's is: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A 1000×500 screen under an orthographic camera that shows 20×10 world units around (0, 0):
// the world point (x, y) is the pixel (500 + 50x, 250 + 50y).
public abstract class Page
{
	protected const float Frame = 1f / 60f;

	protected Page()
	{
		Scene.Clear();
		Random.InitState(7);
		Screen.width = 1000;
		Screen.height = 500;
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
	}

	protected static T Make<T>(float x = 0f, float y = 0f, Transform parent = null) where T : Component, new()
	{
		GameObject g = new GameObject(typeof(T).Name);
		g.transform.SetParent(parent);
		g.transform.position = new Vector3(x, y, 0f);
		return g.AddComponent<T>();
	}

	// T on a new object with a 1×1 collider and an Animator, so a tap on it reaches Touched.
	protected static T Tappable<T>(float x = 0f, float y = 0f) where T : Component, new()
	{
		BoxCollider2D box = Make<BoxCollider2D>(x, y);
		box.gameObject.AddComponent<Animator>();
		return box.gameObject.AddComponent<T>();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Scene.Frame(Frame);
	}

	protected static void Press(float x, float y)
	{
		Input.MoveMouse(500f + 50f * x, 250f + 50f * y);
		Input.Press();
		Scene.Frame(Frame);
	}

	protected static void Release(float x, float y)
	{
		Input.MoveMouse(500f + 50f * x, 250f + 50f * y);
		Input.Release();
		Scene.Frame(Frame);
	}

	// A tap through click.cs (one is added to the scene the first time), on a component's object.
	protected static void Tap(Component target)
	{
		if (Object.FindObjectsOfType(typeof(click)).Length == 0) Make<click>();
		Press(target.transform.position.x, target.transform.position.y);
		Release(target.transform.position.x, target.transform.position.y);
	}

	protected static void Near(float expected, float actual, double tolerance = 1e-4) => Assert.Equal(expected, actual, tolerance);

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Near(expected.x, actual.x);
		Near(expected.y, actual.y);
		Near(expected.z, actual.z);
	}

	protected static AudioSource Sound(Component on)
	{
		AudioSource source = on.gameObject.AddComponent<AudioSource>();
		source.clip = new AudioClip("clip", 1f);
		return source;
	}
}

// Counts the Touched messages that reach its object.
public class Touches : MonoBehaviour
{
	public int count;
	void Touched() { count++; }
}
