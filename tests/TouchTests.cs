/*
 * Checks how taps and swipes reach scene objects. A press and release on no collider spawns a
 * bubble clone at the touch. A tap on a collider instead reaches its object and parents.
 * clickscenic forwards on press, and swipe flags only a quick, long rightward drag. Bubbles
 * gathers the clones' positions so tests can assert none, one, or where it appeared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1-3: click, clickscenic, swipe.
public class TouchTests : Page
{
	/// <summary>
	/// Copies get Unity's "(Clone)" suffix, which keeps the template emitter named bubble out of
	/// the result.
	/// </summary>
	static Vector3[] Bubbles() => Object.FindObjectsOfType(typeof(EllipsoidParticleEmitter))
		.Where(b => b.name == "bubble(Clone)").Select(b => ((Component)b).transform.position).ToArray();

	static click Clicker()
	{
		click touch = Make<click>();
		touch.bubbleparticle = new GameObject("bubble");
		touch.bubbleparticle.AddComponent<EllipsoidParticleEmitter>();
		return touch;
	}

	[Fact]
	public void TapOnAChildColliderReachesItAndItsParents()
	{
		// The hit reaches the child and its parent once each, and no bubble is made.
		Clicker();
		Touches parent = Make<Touches>(2f, 1f);
		Touches child = Make<Touches>(2f, 1f, parent.transform);
		child.gameObject.AddComponent<BoxCollider2D>();
		Tap(child);
		Assert.Equal((1, 1), (parent.count, child.count));
		Assert.Empty(Bubbles());
	}

	[Fact]
	public void TapOnWaterMakesOneBubbleThereAtZMinus15()
	{
		Clicker();
		Make<Touches>(-6f, 0f).gameObject.AddComponent<BoxCollider2D>();
		// A press alone makes nothing. The bubble appears on release at the touch's x and y with z
		// set to -15, away from the collider at x -6.
		Press(3f, -2f);
		Assert.Empty(Bubbles());
		Release(3f, -2f);
		Near(new Vector3(3f, -2f, -15f), Assert.Single(Bubbles()));
	}

	[Fact]
	public void SammysSwipeMakesNoBubbleButTheNextTapDoes()
	{
		// A swipe on the object tagged Sammy sets swiped and makes no bubble, yet a plain tap
		// afterwards still makes one.
		swipe sammy = Make<swipe>();
		sammy.gameObject.tag = "Sammy";
		sammy.timetreshold = 1f;
		Clicker();
		Press(-5f, 0f);
		Release(5f, 0f);
		Assert.True(sammy.swiped);
		Assert.Empty(Bubbles());
		Press(1f, 1f);
		Release(1f, 1f);
		Assert.Single(Bubbles());
	}

	[Fact]
	public void ClickscenicSendsTouchedUpwardsOnPressAndIgnoresAMiss()
	{
		// clickscenic acts on press, so the parent counts its touch before release; a press and
		// release far from the collider add nothing.
		Make<clickscenic>();
		Touches parent = Make<Touches>(2f, 1f);
		Make<BoxCollider2D>(2f, 1f, parent.transform);
		Press(2f, 1f);
		Assert.Equal(1, parent.count);
		Release(2f, 1f);
		Press(-4f, -4f);
		Release(-4f, -4f);
		Assert.Equal(1, parent.count);
	}

	// Screen.width is 1000, so a swipe must run rightwards over 100 pixels (two world units).
	[Theory]
	[InlineData(-2f, 1f, 0, true)]
	[InlineData(-2f, 1f, 120, false)]
	[InlineData(-2f, -0.5f, 0, false)]
	[InlineData(2f, -1f, 0, false)]
	public void OnlyAQuickLongRightwardSwipeCounts(float from, float to, int framesHeld, bool counts)
	{
		// Going from -2 to 1 quickly counts. Holding the same drag 120 frames is too slow for
		// timetreshold 1. Going from -2 to -0.5 is too short, and 2 to -1 runs leftwards. A
		// counted swipe also reaches Touches on the same object once.
		swipe swiper = Make<swipe>();
		swiper.timetreshold = 1f;
		Touches touches = swiper.gameObject.AddComponent<Touches>();
		Press(from, 0f);
		Frames(framesHeld);
		Release(to, 0f);
		Assert.Equal(counts, swiper.swiped);
		Assert.Equal(counts ? 1 : 0, touches.count);
	}
}
