/*
 * Checks the motion scripts against values worked out by hand. Each test builds its objects
 * through Page, steps the stub's frame loop with Scene.Frame or Frames, and compares positions,
 * angles, texture offsets and speeds within 1e-4 unless another tolerance is given. Taps go
 * through Page.Tap, which adds a click object if the scene has none and then presses and releases
 * over the target. Chain builds tagged bone hierarchies for the bone rotators. Phase recovers the
 * whole-number phase a sine mover drew at random, so that later frames can be predicted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 4-17: sprite sheets, rotations, sine movers, bone waves, swimmers and touch animation.
public class MotionTests : Page
{
	/// <summary>
	/// Mathf.Sin takes radians, while the expectations below work in degrees, so this converts
	/// using π ≈ 3.1415927.
	/// </summary>
	static float SinDegrees(float degrees) => Mathf.Sin(degrees * 3.1415927f / 180f);

	// Nested children of root, each under the one before, tagged in order.
	static GameObject[] Chain(Transform root, params string[] tags)
	{
		GameObject[] chain = new GameObject[tags.Length];
		for (int i = 0; i < tags.Length; i++)
		{
			chain[i] = new GameObject("bone" + i) { tag = tags[i] };
			// SetParent keeps the world position, so every bone stays at the origin; the tests
			// below expect a rotator's chain to stop at the first Untagged bone.
			chain[i].transform.SetParent(i == 0 ? root : chain[i - 1].transform);
		}
		return chain;
	}

	// Finds the whole phase 0-9 that Random.Range gave a mover from where it stands.
	static int Phase(System.Func<int, Vector3> expected, Transform mover)
	{
		// Single throws unless exactly one phase in 0..9 puts the mover within 1e-4 (summed over
		// x, y and z) of where it stands, so the test fails if the drawn phase is not such a whole
		// number.
		return Enumerable.Range(0, 10).Single(p =>
		{
			Vector3 off = expected(p) - mover.position;
			return Mathf.Abs(off.x) + Mathf.Abs(off.y) + Mathf.Abs(off.z) < 1e-4f;
		});
	}

	[Fact]
	public void SpriteSheetStepsAFrameEveryDelayAlongRowsAndWraps()
	{
		AnimateSpriteSheet sheet = Make<AnimateSpriteSheet>();
		Material material = sheet.gameObject.AddComponent<Renderer>().sharedMaterial;
		// No frame of the sheet uses offset (9, 9), so the first check proves that nothing is
		// written in the first 0.25 s.
		material.SetTextureOffset("_MainTex", new Vector2(9f, 9f));
		sheet.TotalFrameNum = 6;
		sheet.stepx = 0.25f;
		sheet.stepy = 0.5f;
		// The expected walk: x steps 0.25 across four columns, y steps down 0.5 for the second
		// row, and after all 6 frames the offset wraps to (0, 0); each new offset appears only on
		// every second 0.25 s frame.
		float[] x = { 0f, 0.25f, 0.5f, 0.75f, 0f, 0.25f, 0f };
		float[] y = { 0f, 0f, 0f, 0f, -0.5f, -0.5f, 0f };
		Vector2 shown = new Vector2(9f, 9f);
		for (int i = 0; i < x.Length; i++)
		{
			Scene.Frame(0.25f);
			Near(shown, material.GetTextureOffset("_MainTex"));
			Scene.Frame(0.25f);
			shown = material.GetTextureOffset("_MainTex");
			Near(new Vector2(x[i], y[i]), shown);
		}
	}

	[Fact]
	public void LocalRotationHoldsTheNewValuesNotTheSum()
	{
		LocalRotation_XYZ rotation = Make<LocalRotation_XYZ>();
		// The expected angles are the starting angle plus the current rot values, never
		// accumulated: x gives 5 + 10 = 15 after two frames and then 5 + 1 = 6, while y and z go
		// straight to 20 and 30, then to 2 and 3.
		rotation.transform.localEulerAngles = new Vector3(5f, 0f, 0f);
		(rotation.rotx, rotation.roty, rotation.rotz) = (10f, 20f, 30f);
		Frames(2);
		Near(new Vector3(15f, 20f, 30f), rotation.transform.localEulerAngles);
		(rotation.rotx, rotation.roty, rotation.rotz) = (1f, 2f, 3f);
		Frames(1);
		Near(new Vector3(6f, 2f, 3f), rotation.transform.localEulerAngles);
	}

	[Fact]
	public void MoveSinXZSwingsXAndYAroundItsStartAndKeepsZ()
	{
		Move_Sin_XZ mover = Make<Move_Sin_XZ>();
		mover.transform.position = new Vector3(1f, 2f, 3f);
		(mover.speedx, mover.speedy, mover.ampx, mover.ampy) = (2f, 3f, 0.5f, 0.25f);
		// The whole phase is added to Time.time before each sine, so the expected place is the
		// start (1, 2, 3) plus the two swings, with z untouched.
		Vector3 Expected(int phase) => new Vector3(1f + Mathf.Sin((Time.time + phase) * 2f) * 0.5f, 2f + Mathf.Sin((Time.time + phase) * 3f) * 0.25f, 3f);
		Frames(1);
		int found = Phase(Expected, mover.transform);
		Frames(40);
		Near(Expected(found), mover.transform.position);
	}

	[Fact]
	public void MoveSinZSwingsYAndLeavesXAndZToOthers()
	{
		Move_Sin_Z mover = Make<Move_Sin_Z>();
		mover.transform.position = new Vector3(4f, 2f, 3f);
		mover.speed = 2f;
		mover.ampy = 0.5f;
		// x is read from wherever the mover stands, so only y and z are predicted; moving it to
		// (6, 0, 3) below checks that y still swings around the start y of 2 and that x stays at
		// 6.
		Vector3 Expected(int phase) => new Vector3(mover.transform.position.x, 2f + Mathf.Sin((Time.time + phase) * 2f) * 0.5f, 3f);
		Frames(1);
		int found = Phase(Expected, mover.transform);
		mover.transform.position = new Vector3(6f, 0f, 3f);
		Frames(40);
		Near(Expected(found), mover.transform.position);
		Assert.Equal(6f, mover.transform.position.x);
	}

	[Fact]
	public void MoveYSinAddsASineStepToYEachFrame()
	{
		move_y_sin mover = Make<move_y_sin>(1f, 2f);
		mover.speed = 600f;
		mover.amplitude = 0.1f;
		float step = 0f, y = 2f;
		for (int i = 0; i < 50; i++)
		{
			Scene.Frame(Frame);
			// At 600 degrees per second, each 1/60 s frame adds 10 degrees to the step, and y
			// gains sin(step) × 0.1 every frame, so the position is a running sum and not a single
			// sine.
			step += Frame * 600f;
			y += SinDegrees(step) * 0.1f;
		}
		Near(new Vector3(1f, y, 0f), mover.transform.position);
	}

	[Fact]
	public void RotateSinTurnsEachAboutItsOwnAxisByTheCosine()
	{
		rotate_sin_x x = Make<rotate_sin_x>();
		rotate_sin_y y = Make<rotate_sin_y>();
		rotate_sin_z z = Make<rotate_sin_z>();
		x.amplitude = y.amplitude = z.amplitude = 0.5f;
		x.speed = y.speed = z.speed = 3f;
		x.phase = y.phase = z.phase = 1f;
		float step = 0f, turned = 0f;
		for (int i = 0; i < 30; i++)
		{
			Scene.Frame(Frame);
			step += Frame * 3f;
			// Phase 1 is added to the step in radians, and each frame adds cos(step + 1) × 0.5
			// degrees to one axis only, so all three rotators reach the same angle.
			turned += Mathf.Cos(step + 1f) * 0.5f;
		}
		Near(new Vector3(turned, 0f, 0f), x.transform.localEulerAngles);
		Near(new Vector3(0f, turned, 0f), y.transform.localEulerAngles);
		Near(new Vector3(0f, 0f, turned), z.transform.localEulerAngles);
	}

	[Fact]
	public void BonesXAndYWriteEachBonesSineLessItsParentsDownTheBoneChain()
	{
		bones_sin_rotator_x x = Make<bones_sin_rotator_x>();
		bones_sin_rotator_y y = Make<bones_sin_rotator_y>();
		GameObject[] xChain = Chain(x.transform, "Bone", "Bone", "Untagged", "Bone");
		GameObject[] yChain = Chain(y.transform, "Bone", "Bone", "Untagged", "Bone");
		x.amplitudestart = y.amplitudestart = 10f;
		x.amplitudestep = y.amplitudestep = 5f;
		x.phasestep = y.phasestep = 20f;
		x.speed = y.speed = 30f;
		// One frame of 1 s at speed 30 puts the step at 30 degrees. Bone i has amplitude 10 + 5i
		// and phase 20i, so bone 0 is sin 30° × 10 = 5 and bone 1 is sin 50° × 15 − 5 ≈ 6.49.
		Scene.Frame(1f);
		// The Untagged third bone ends the chain, so the fourth Bone below it is not collected.
		Assert.Equal(xChain.Take(2), x.bones);
		Assert.Equal(yChain.Take(2), y.bones);
		float first = SinDegrees(30f) * 10f, second = SinDegrees(50f) * 15f - first;
		Near(new Vector3(first, 0f, 0f), xChain[0].transform.localEulerAngles);
		Near(new Vector3(second, 0f, 0f), xChain[1].transform.localEulerAngles);
		Near(new Vector3(0f, first, 0f), yChain[0].transform.localEulerAngles);
		Near(new Vector3(0f, second, 0f), yChain[1].transform.localEulerAngles);
	}

	[Fact]
	public void BonesZPicksItsStartAndTiltsOnlyTheFirstBone()
	{
		bones_sin_rotator_z below = Make<bones_sin_rotator_z>();
		GameObject[] first = Chain(below.transform, "Bone", "Bone");
		GameObject[] second = Chain(below.transform, "Untagged", "Bone", "Untagged");
		// Three rotators share one object: the first collects from its first child, level starts
		// two levels down at second[1], and root starts at the given rootbone even though it is
		// Untagged.
		bones_sin_rotator_z level = below.gameObject.AddComponent<bones_sin_rotator_z>();
		level.bonestartlevel = 2;
		bones_sin_rotator_z root = below.gameObject.AddComponent<bones_sin_rotator_z>();
		root.rootbone = second[0];
		(below.amplitudestart, below.amplitudestep, below.phasestep, below.speed, below.offset) = (10f, 5f, 20f, 30f, 7f);
		Scene.Frame(1f);
		Assert.Equal(first, below.bones);
		Assert.Equal(second.Skip(1).Take(1), level.bones);
		Assert.Equal(second.Take(2), root.bones);
		// Only the first bone gets the offset of 7 added; the second is its own sine less the
		// first bone's, as in the x and y rotators.
		Near(SinDegrees(30f) * 10f + 7f, first[0].transform.localEulerAngles.z);
		Near(SinDegrees(50f) * 15f - SinDegrees(30f) * 10f, first[1].transform.localEulerAngles.z);
	}

	[Fact]
	public void BonesZTapsAddTouchspeedAndTheWaveEasesBack()
	{
		bones_sin_rotator_z wave = Tappable<bones_sin_rotator_z>();
		Transform bone = Chain(wave.transform, "Bone", "Untagged")[0].transform;
		(wave.amplitudestart, wave.speed, wave.touchspeed) = (1f, 1f, 20f);
		// With one bone of amplitude 1 the bone's angle is sin(step), so the wave's speed shows.
		float Speed()
		{
			// With a single bone of amplitude 1, Asin undoes the sine while the angle stays on one
			// rising quarter wave. Converting the change to degrees and dividing by the frame time
			// gives degrees per second.
			float before = System.MathF.Asin(bone.localEulerAngles.z);
			Scene.Frame(Frame);
			return (System.MathF.Asin(bone.localEulerAngles.z) - before) * 180f / 3.1415927f / Frame;
		}
		Frames(1);
		Near(1f, Speed(), 0.01);
		Tap(wave);
		float once = Speed();
		Tap(wave);
		float twice = Speed();
		// The ranges expect each tap to add about touchspeed 20 to the current speed, less some
		// easing during the measured frame: near 20 after one tap and near 38 after the second.
		Assert.InRange(once, 19f, 21f);
		Assert.InRange(twice, 37f, 39f);
		Frames(300);
		Near(1f, Speed(), 0.05);
	}

	[Fact]
	public void BonesZAdditiveWritesRotzThatTurnsTheBoneAndATapSetsTheSpeed()
	{
		bones_sin_rotator_z_additive wave = Tappable<bones_sin_rotator_z_additive>();
		GameObject[] chain = Chain(wave.transform, "Bone", "Bone", "Untagged");
		LocalRotation_XYZ[] bones = chain.Take(2).Select(b => b.AddComponent<LocalRotation_XYZ>()).ToArray();
		chain[0].transform.localEulerAngles = new Vector3(0f, 0f, 5f);
		(wave.amplitudestart, wave.amplitudestep, wave.phasestep, wave.speed, wave.touchspeed) = (10f, 5f, 20f, 30f, 100f);
		Scene.Frame(1f);
		// Two frames of 1 s take the step to 60 degrees, so bone 0's rotz is sin 60° × 10 and bone
		// 1's is sin 80° × 15 less that. LocalRotation_XYZ then adds each rotz to its bone's
		// starting angle, which is 5 for bone 0.
		Scene.Frame(1f);
		Assert.Equal(bones, wave.bones);
		float first = SinDegrees(60f) * 10f;
		Near(first, bones[0].rotz);
		Near(SinDegrees(80f) * 15f - first, bones[1].rotz);
		Near(5f + bones[0].rotz, chain[0].transform.localEulerAngles.z);
		Near(bones[1].rotz, chain[1].transform.localEulerAngles.z);
		for (int tap = 0; tap < 2; tap++)
		{
			Tap(wave);
			float before = wave.step;
			Scene.Frame(Frame);
			// After a tap the step grows by Lerp(100, 30, 2 × Frame) × Frame, so the tap sets the
			// speed to touchspeed 100 and it eases toward speed 30; the second tap gives the same,
			// so taps do not stack here.
			Near(Mathf.Lerp(100f, 30f, Frame * 2f) * Frame, wave.step - before);
		}
	}

	[Fact]
	public void SammySwimmerEasesXTowardClickposx()
	{
		sammy_swimmer swimmer = Make<sammy_swimmer>(2f, 3f);
		swimmer.clickposx = 10f;
		float x = 2f;
		for (int i = 0; i < 60; i++)
		{
			Scene.Frame(Frame);
			// Each frame x eases by Lerp(x, 10, 1/60): after 60 frames x = 10 − 8 × (59/60)^60 ≈
			// 10 − 8 × 0.365 ≈ 7.08, inside the checked range.
			x = Mathf.Lerp(x, 10f, Frame);
		}
		Near(new Vector3(x, 3f, 0f), swimmer.transform.position);
		Assert.InRange(x, 7f, 7.2f);
	}

	static swim_x Swimmer(float x, float speed, float end, bool left = false, bool respawn = true, bool next = false)
	{
		swim_x swimmer = Tappable<swim_x>(x, 2f);
		(swimmer.speed, swimmer.end, swimmer.left, swimmer.respawn, swimmer.nextchapterifleft, swimmer.startx) = (speed, end, left, respawn, next, -7f);
		return swimmer;
	}

	[Fact]
	public void SwimXPastItsEndRespawnsIsDestroyedOrLoadsTheNextLevel()
	{
		swim_x right = Swimmer(4.95f, 0.1f, 5f), left = Swimmer(-4.95f, -0.1f, -5f, left: true);
		swim_x gone = Swimmer(4.95f, 0.1f, 5f, respawn: false), goneLeft = Swimmer(-4.95f, -0.1f, -5f, true, false, true);
		// Starting at 4.85, this swimmer reaches 4.95 after one frame and passes 5 (at 5.05) only
		// after the second, so level 1 is expected only then.
		swim_x short_ = Swimmer(4.85f, 0.1f, 5f, respawn: false, next: true);
		Frames(1);
		Near(new Vector3(-7f, 2f, 0f), right.transform.position);
		Near(new Vector3(-7f, 2f, 0f), left.transform.position);
		Assert.False(gone);
		Assert.False(goneLeft);
		Assert.Equal(0, Application.loadedLevel);
		Frames(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(short_);
	}

	[Fact]
	public void SwimXTapBoostsSpeedAndAnimationWhichEaseBack()
	{
		swim_x right = Swimmer(0f, 0.01f, 100f), left = Swimmer(3f, -0.01f, -100f, left: true);
		Animator anim = right.GetComponent<Animator>();
		float Step(swim_x swimmer)
		{
			float before = swimmer.transform.position.x;
			Scene.Frame(Frame);
			return swimmer.transform.position.x - before;
		}
		Frames(1);
		Near(0.01f, Step(right));
		Tap(right);
		Assert.Equal(12f, anim.speed);
		// A tap is expected to raise the step from 0.01 to between 0.1 and 0.11 per frame and to
		// set the Animator speed to 12; 300 frames later both are back near 0.01 and 1.
		Assert.InRange(Step(right), 0.1f, 0.11f);
		Tap(left);
		Assert.InRange(Step(left), -0.11f, -0.1f);
		Frames(300);
		Near(0.01f, Step(right), 1e-4);
		Near(1f, anim.speed, 1e-3);
	}

	[Fact]
	public void SwimXBugSoundsByDistanceAndRaisesItsPitchOnATap()
	{
		swim_x bug = Swimmer(-4.5f, 0f, 100f);
		bug.bug = true;
		AudioSource buzz = Sound(bug);
		Frames(1);
		// At x −4.5 the expected volume is 0.1 − 4.5 / 150 = 0.07.
		Near(0.1f - 4.5f / 150f, buzz.volume);
		Tap(bug);
		Assert.Equal(1.3f, buzz.pitch);
		Frames(300);
		Near(1f, buzz.pitch, 1e-3);
	}

	[Fact]
	public void SwimXSammyStopsForGoodPastStopxAndItsVolumeFollowsX()
	{
		swim_x_sammy sammy = Tappable<swim_x_sammy>();
		(sammy.speed, sammy.stopx, sammy.end) = (0.1f, 1f, 100f);
		sammy.audios = Sound(sammy);
		Frames(300);
		float x = sammy.transform.position.x;
		// After 300 frames at 0.1 per frame, the swimmer has passed stopx 1 and stopped before x
		// 5.
		Assert.InRange(x, 1f, 5f);
		Tap(sammy);
		Frames(60);
		Near(x, sammy.transform.position.x, 1e-3);
		// The tap must not restart it, and the volume follows x as (x + 3) / 12, for example 0.5
		// at x = 3.
		Near((x + 3f) / 12f, sammy.audios.volume, 1e-3);
	}

	[Fact]
	public void TouchanimSpeedsTheAnimatorUpOnATapAndEasesBack()
	{
		touchanim touch = Tappable<touchanim>();
		Animator anim = touch.GetComponent<Animator>();
		Frames(1);
		Assert.Equal(1f, anim.speed);
		Tap(touch);
		Assert.Equal(12f, anim.speed);
		Frames(300);
		Near(1f, anim.speed, 1e-3);
	}

	[Fact]
	public void SammyAnimatorCrossFadesToHeadanimOnATap()
	{
		sammy_animator sammy = Tappable<sammy_animator>();
		sammy.anim = sammy.GetComponent<Animator>();
		Frames(1);
		// The stub Animator starts with an empty state name, so Headanim can show only after the
		// tap's CrossFade.
		Assert.False(sammy.anim.GetCurrentAnimatorStateInfo(0).IsName("Headanim"));
		Tap(sammy);
		Assert.True(sammy.anim.GetCurrentAnimatorStateInfo(0).IsName("Headanim"));
	}
}
