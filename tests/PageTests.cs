/*
 * Exercises the page scripts by building bare GameObjects, stepping the scene with Frames or
 * Scene.Run, and asserting on audio sources, active flags, positions and the loaded level. Many
 * tests first build a tagged GameController with a scene_loader through Controller, because the
 * asserted behavior of narration, guitext and panel_slide turns on its readbyme flag. Hidden
 * supplies inactive objects whose activeSelf shows whether a script revealed them. Playing checks
 * the controller's clip, volume and play state in one step.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 18-33: music, narration, page buttons and text, sounds, sprite actions, particles and timers.
public class PageTests : Page
{
	/// <summary>
	/// Builds the controller the other scripts find by its GameController tag. It has a
	/// scene_loader, an AudioSource assigned to its source, and three 60-second clips for title,
	/// slide and final music. readbyme is set before any frame is stepped.
	/// </summary>
	static scene_loader Controller(bool readbyme = false)
	{
		GameObject g = new GameObject("GameController") { tag = "GameController" };
		scene_loader music = g.AddComponent<scene_loader>();
		music.source = g.AddComponent<AudioSource>();
		(music.titlemusic, music.slidemusic, music.finalmusic) = (new AudioClip("title", 60f), new AudioClip("slide", 60f), new AudioClip("final", 60f));
		music.readbyme = readbyme;
		return music;
	}

	/// <summary>
	/// Returns count fresh inactive GameObjects named hidden0, hidden1 and so on; a count of 0
	/// yields an empty array.
	/// </summary>
	static GameObject[] Hidden(int count) => Enumerable.Range(0, count).Select(i =>
	{
		GameObject g = new GameObject("hidden" + i);
		g.SetActive(false);
		return g;
	}).ToArray();

	/// <summary>
	/// The clip must be this exact instance, and the volume is compared with exact float equality.
	/// </summary>
	static void Playing(AudioClip clip, float volume, scene_loader music)
	{
		Assert.Same(clip, music.source.clip);
		Assert.Equal(volume, music.source.volume);
		Assert.True(music.source.isPlaying);
	}

	/// <summary>
	/// Expects title music at volume 1 on level 0, slide music at 0.45 on level 1, and final music
	/// at 0.21 on both level 16 and level 5.
	/// </summary>
	[Fact]
	public void SceneLoaderLivesOnAloneAndPicksTheMusicByLevel()
	{
		scene_loader music = Controller();
		Frames(1);
		Playing(music.titlemusic, 1f, music);
		Application.LoadLevel(1);
		Frames(1);
		Playing(music.slidemusic, 0.45f, music);
		Application.LoadLevel(16);
		Frames(1);
		Playing(music.finalmusic, 0.21f, music);
		Application.LoadLevel(5);
		Frames(1);
		Playing(music.finalmusic, 0.21f, music);
		// Back on level 0 a second controller is made, but after one frame only the first remains;
		// it plays the title at 0.45, not the 1 of a fresh start.
		Application.LoadLevel(0);
		scene_loader second = Controller();
		Frames(1);
		// Assert.False on a UnityEngine.Object uses Unity's overloaded bool conversion, which
		// turns false once the object is destroyed.
		Assert.False(second);
		Assert.Same(music, GameObject.FindGameObjectWithTag("GameController").GetComponent<scene_loader>());
		Playing(music.titlemusic, 0.45f, music);
	}

	/// <summary>
	/// With a 0.5-second title clip, 0.75 seconds is enough for the clip to end and be started a
	/// second time, giving two plays.
	/// </summary>
	[Fact]
	public void SceneLoaderRestartsAStoppedClipAndItsButtonsSetReadbyme()
	{
		scene_loader music = Controller();
		music.titlemusic = new AudioClip("short", 0.5f);
		Scene.Run(0.75f);
		Assert.Equal(2, music.source.played.Count);
		Assert.True(music.source.isPlaying);
		music.SetReadTrue();
		Assert.True(music.readbyme);
		music.SetReadFalse();
		Assert.False(music.readbyme);
	}

	/// <summary>
	/// Narration plays only when a controller exists and its readbyme is false; with no controller
	/// at all it stays silent.
	/// </summary>
	[Theory]
	[InlineData(true, false, true)]
	[InlineData(true, true, false)]
	[InlineData(false, false, false)]
	public void NarrationPlaysOnlyWithAControllerAndReadbymeOff(bool controller, bool readbyme, bool plays)
	{
		if (controller) Controller(readbyme);
		AudioSource narration = Sound(Make<read_on_off>());
		Frames(1);
		Assert.Equal(plays, narration.isPlaying);
	}

	[Fact]
	public void GuiButtonsLoadTheirLevelsAndSetReadbyme()
	{
		scene_loader music = Controller();
		// Each level has its own buttons.
		gui Menu()
		{
			gui menu = Make<gui>();
			Frames(1);
			return menu;
		}
		// Two NextChapter calls from level 0 reach level 2, so each call advances the level by
		// one, and PrevChapter steps back to 1.
		Menu().NextChapter();
		Menu().NextChapter();
		Assert.Equal(2, Application.loadedLevel);
		Menu().PrevChapter();
		Assert.Equal(1, Application.loadedLevel);
		// NextChapterTrue and NextChapterFalse each advance one level and set readbyme to true or
		// false: 1 to 2 with true, then 2 to 3 with false.
		Menu().NextChapterTrue();
		Assert.Equal((2, true), (Application.loadedLevel, music.readbyme));
		Menu().NextChapterFalse();
		Assert.Equal((3, false), (Application.loadedLevel, music.readbyme));
		// MainMenu returns to level 0 from level 3.
		Menu().MainMenu();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GuiSharesTheTextTheLinkAndTheShareIconThroughDiffusion()
	{
		gui menu = Make<gui>();
		menu.diffusion = menu.gameObject.AddComponent<Diffusion>();
		Frames(1);
		// DiffusionShare is expected to print its share lines, so standard output is captured in a
		// StringWriter and restored in finally even if the call throws.
		StringWriter log = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(log);
		try { menu.DiffusionShare(); }
		finally { System.Console.SetOut(console); }
		// Trimming the carriage returns lets the checks pass with either line ending. The text
		// line must exceed 40 characters including its 12-character prefix. The url must use
		// https. The image must be a file URL to shareicon.png in streaming assets, and that file
		// must also exist.
		string[] lines = log.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
		Assert.Contains(lines, l => l.StartsWith("Share text: ") && l.Length > 40);
		Assert.Contains(lines, l => l.StartsWith("Share url: https://"));
		Assert.Contains("Share image: file://" + Application.streamingAssetsPath + "/shareicon.png", lines);
		Assert.True(File.Exists(Path.Combine(Application.streamingAssetsPath, "shareicon.png")));
	}

	[Fact]
	public void GuiTextTogglesWithReadbymeOnAndTurnsOnceByItselfWithItOff()
	{
		scene_loader music = Controller(true);
		GameObject pulse = new GameObject("pulse");
		guitext words = Make<guitext>();
		Text text = words.gameObject.AddComponent<Text>();
		(words.text1, words.text2, words.pulsetext) = ("one", "two", pulse);
		Frames(1);
		Assert.Equal("one", text.text);
		// With readbyme on, each ToggleText switches the text at once. Showing text2 hides the
		// pulse object, and going back to text1 shows it again.
		words.ToggleText();
		Assert.Equal(("two", false), (text.text, pulse.activeSelf));
		words.ToggleText();
		Assert.Equal(("one", true), (text.text, pulse.activeSelf));
		// While readbyme is on, nothing changes by itself over four seconds.
		Scene.Run(4f);
		Assert.Equal("one", text.text);
		// With readbyme off, ToggleText does not switch at once: the text is still "one" at 2.9
		// seconds and has become "two", with the pulse hidden, by 3.1 seconds.
		music.SetReadFalse();
		words.ToggleText();
		Scene.Run(2.9f);
		Assert.Equal(("one", true), (text.text, pulse.activeSelf));
		Scene.Run(0.2f);
		Assert.Equal(("two", false), (text.text, pulse.activeSelf));
		// After a toggle made while readbyme is on, turning readbyme off starts no timed turn, so
		// four seconds later the text is "one".
		music.SetReadTrue();
		words.ToggleText();
		music.SetReadFalse();
		Scene.Run(4f);
		Assert.Equal("one", text.text);
	}

	/// <summary>
	/// The tests expect this panel's lowered place at y -4 and its raised place at y 2, with x and
	/// z unchanged.
	/// </summary>
	static panel_slide Panel()
	{
		GameObject g = new GameObject("panel");
		g.AddComponent<RectTransform>().position = new Vector3(1f, -4f, 0f);
		panel_slide panel = g.AddComponent<panel_slide>();
		panel.moveupby = 2f;
		return panel;
	}

	/// <summary>
	/// A panel made while readbyme is true stays lowered; one made after readbyme is cleared starts
	/// raised.
	/// </summary>
	[Fact]
	public void PanelStartsByReadbymeAndTheArrowSlidesItBetweenItsPlaces()
	{
		scene_loader music = Controller(true);
		panel_slide lowered = Panel();
		Frames(1);
		music.readbyme = false;
		panel_slide raised = Panel();
		Frames(1);
		Near(new Vector3(1f, -4f, 0f), lowered.transform.position);
		Near(new Vector3(1f, 2f, 0f), raised.transform.position);
		// Each arrow click slides the panel to its other place. After ten frames it has only begun
		// moving, staying between -3.9 and 0. Within six seconds it has arrived, and a second
		// click brings it back down.
		lowered.OnArrowClicked();
		raised.OnArrowClicked();
		Frames(10);
		Assert.InRange(lowered.transform.position.y, -3.9f, 0f);
		Scene.Run(6f);
		Near(new Vector3(1f, 2f, 0f), lowered.transform.position);
		Near(new Vector3(1f, -4f, 0f), raised.transform.position);
		lowered.OnArrowClicked();
		Scene.Run(6f);
		Near(new Vector3(1f, -4f, 0f), lowered.transform.position);
	}

	[Fact]
	public void TextPulseFadesOutInTheFirstSecondAndBackInTheNext()
	{
		// The asserted alpha is partway down after 30 frames, near zero after 58, and back near
		// one after 118.
		Text text = Make<Text>();
		text.gameObject.AddComponent<textpulse>();
		Frames(30);
		float half = text.alpha;
		Frames(28);
		float low = text.alpha;
		Frames(60);
		Assert.InRange(half, 0.2f, 0.9f);
		Assert.InRange(low, 0f, 0.2f);
		Assert.InRange(text.alpha, 0.8f, 1f);
	}

	[Fact]
	public void PlaysoundPlaysEachClipOnce()
	{
		// Each PlaySound call plays its own clip once on the object's AudioSource, in call order.
		playsound player = Make<playsound>();
		AudioSource source = player.gameObject.AddComponent<AudioSource>();
		(player.audio1, player.audio2) = (new AudioClip("one", 1f), new AudioClip("two", 1f));
		Frames(1);
		player.PlaySound1();
		player.PlaySound2();
		Assert.Equal(new[] { player.audio1, player.audio2 }, source.played);
	}

	[Fact]
	public void SoundfxPlaysEitherClipOnATap()
	{
		// Twelve taps give twelve plays with both clips among them, so each tap plays one of the
		// two clips.
		soundfx fx = Tappable<soundfx>();
		AudioSource source = fx.gameObject.AddComponent<AudioSource>();
		(fx.actionsfx1, fx.actionsfx2) = (new AudioClip("one", 1f), new AudioClip("two", 1f));
		for (int i = 0; i < 12; i++) Tap(fx);
		Assert.Equal(12, source.played.Count);
		Assert.Contains(fx.actionsfx1, source.played);
		Assert.Contains(fx.actionsfx2, source.played);
	}

	[Fact]
	public void SpriteActionPlaysASoundAndActionButNotOverARunningOne()
	{
		spriteaction_animator sprite = Tappable<spriteaction_animator>();
		AudioSource sound = Sound(sprite);
		sprite.actionsfx1 = new AudioClip("one", 1f);
		Animator anim = sprite.GetComponent<Animator>();
		// The first tap enters the Action state and plays actionsfx1 once.
		Tap(sprite);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Action"));
		Assert.Equal(new[] { sprite.actionsfx1 }, sound.played);
		// Of the next three taps, only the last adds a play: it comes with Idle just forced and
		// the one-second clip already finished. The tap during the clip adds nothing. So does the
		// tap after 1.1 seconds made without forcing Idle.
		anim.CrossFade("Idle", 0f);
		Tap(sprite);
		Assert.Single(sound.played);
		Scene.Run(1.1f);
		Tap(sprite);
		Assert.Single(sound.played);
		anim.CrossFade("Idle", 0f);
		Tap(sprite);
		Assert.Equal(2, sound.played.Count);
	}

	[Fact]
	public void SpriteActionActivatesObjectsOnTheirTapCountsAndHideselfStillDoes()
	{
		spriteaction_animator sprite = Tappable<spriteaction_animator>();
		GameObject[] objects = Hidden(3);
		(sprite.actionobject1, sprite.actionobject2, sprite.actionobject3) = (objects[0], objects[1], objects[2]);
		(sprite.clickcount1, sprite.clickcount2, sprite.clickcount3) = (0, 2, 1);
		bool[][] shown = { new[] { true, false, false }, new[] { true, false, true }, new[] { true, true, true } };
		foreach (bool[] expected in shown)
		{
			Tap(sprite);
			Assert.Equal(expected, objects.Select(o => o.activeSelf));
		}
		// The second sprite gets coordinates apart from the first. With hideself set, a tap hides
		// it and still shows actionobject1, but the Action state is not entered.
		spriteaction_animator hider = Tappable<spriteaction_animator>(3f, 3f);
		hider.hideself = true;
		hider.actionobject1 = Hidden(1)[0];
		Tap(hider);
		Assert.False(hider.gameObject.activeSelf);
		Assert.True(hider.actionobject1.activeSelf);
		Assert.False(hider.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Action"));
	}

	[Fact]
	public void SpriteActionFadeIgnoresTapsDuringActionATransitionOrASound()
	{
		spriteaction_animator_fade01 sprite = Tappable<spriteaction_animator_fade01>();
		AudioSource sound = Sound(sprite);
		sprite.actionsfx1 = new AudioClip("one", 1f);
		Animator anim = sprite.GetComponent<Animator>();
		// The first tap enters Action through a transition and plays the clip once.
		Tap(sprite);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Action") && anim.IsInTransition(0));
		Assert.Single(sound.played);
		Scene.Run(1.1f);
		// This tap and the one during the half-second crossfade to Idle add no play; the count of
		// 2 below comes from the hand-started play.
		Tap(sprite);
		anim.CrossFade("Idle", 0.5f);
		Tap(sprite);
		Scene.Run(0.6f);
		// Playing the source by hand counts as the second play and keeps a sound running, so the
		// following tap is ignored.
		sound.Play();
		Tap(sprite);
		Assert.Equal(2, sound.played.Count);
		// Once the hand-started one-second clip has ended, a tap plays again and enters Action.
		Scene.Run(1.1f);
		Tap(sprite);
		Assert.Equal(3, sound.played.Count);
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Action"));
	}

	[Fact]
	public void DestroyHideHidesOnTouchAndUnhidesItsObjects()
	{
		destroy_hide hider = Tappable<destroy_hide>();
		hider.destroyontouch = true;
		GameObject[] hidden = Hidden(3);
		(hider.unhide1, hider.unhide2, hider.unhide3) = (hidden[0], hidden[1], hidden[2]);
		// With destroyontouch set, a tap leaves the object inactive, shows all three unhide
		// objects, and keeps level 0.
		Tap(hider);
		Assert.False(hider.gameObject.activeSelf);
		Assert.All(hidden, h => Assert.True(h.activeSelf));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void DestroyHideSplashesOnlyOnTheClickcountsp1thTap()
	{
		destroy_hide hider = Tappable<destroy_hide>();
		hider.clickcountsp1 = 1;
		hider.splash = new GameObject("splash");
		EllipsoidParticleEmitter emitter = hider.splash.AddComponent<EllipsoidParticleEmitter>();
		AudioSource sound = Sound(emitter);
		// clickcountsp1 1 makes only the second tap splash. emit is cleared before each tap, so
		// any true value comes from that tap, and the splash sound plays once.
		foreach (bool splashes in new[] { false, true, false })
		{
			emitter.emit = false;
			Tap(hider);
			Assert.Equal(splashes, emitter.emit);
		}
		Assert.Single(sound.played);
	}

	[Fact]
	public void DestroyHideLoadsALevelUnlessZeroAndDestroyRemovesIt()
	{
		destroy_hide hider = Make<destroy_hide>(), removed = Make<destroy_hide>();
		Frames(1);
		// Hide(0) only deactivates the object and loads nothing, while Hide(3) loads level 3.
		// Destroy removes the component, which then compares false.
		hider.Hide(0);
		Assert.True(hider);
		Assert.Equal((false, 0), (hider.gameObject.activeSelf, Application.loadedLevel));
		removed.Destroy();
		Assert.False(removed);
		hider.Hide(3);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void ParticleActivateTurnsEmissionOn()
	{
		ParticleActivate activate = Make<ParticleActivate>();
		EllipsoidParticleEmitter emitter = activate.gameObject.AddComponent<EllipsoidParticleEmitter>();
		// Emission is still off after a frame and Emit turns it on.
		Frames(1);
		Assert.False(emitter.emit);
		activate.Emit();
		Assert.True(emitter.emit);
	}

	[Fact]
	public void ParticlePreemitRunsTheEmitterTwentyPretimesAtStart()
	{
		particle_preemit preemit = Make<particle_preemit>();
		EllipsoidParticleEmitter emitter = preemit.gameObject.AddComponent<EllipsoidParticleEmitter>();
		preemit.pretime = 0.5f;
		Frames(3);
		// With pretime 0.5, the emitter has been simulated 20 × 0.5 = 10 seconds, and three frames
		// add nothing more.
		Near(10f, emitter.simulated);
	}

	[Fact]
	public void PlayoneshotPlaysAndUnhidesOnceWhenItsEmitterEmits()
	{
		playoneshot shot = Make<playoneshot>();
		EllipsoidParticleEmitter emitter = shot.gameObject.AddComponent<EllipsoidParticleEmitter>();
		shot.sfx = new GameObject("sfx");
		AudioSource sound = Sound(shot.sfx.transform);
		GameObject[] hidden = Hidden(3);
		(shot.unhide1, shot.unhide2, shot.unhide3) = (hidden[0], hidden[1], hidden[2]);
		// Nothing plays while the emitter is off. On the first emitting frame the sfx source plays
		// once and the three objects are shown. After re-hiding them, ten more emitting frames
		// repeat neither step.
		Frames(2);
		Assert.Empty(sound.played);
		emitter.emit = true;
		Frames(1);
		Assert.Single(sound.played);
		Assert.All(hidden, h => Assert.True(h.activeSelf));
		foreach (GameObject h in hidden) h.SetActive(false);
		Frames(10);
		Assert.Single(sound.played);
		Assert.All(hidden, h => Assert.False(h.activeSelf));
	}

	[Fact]
	public void LoadnextsceneLoadsTheNextLevelAfterWaitforsecs()
	{
		// From level 4 with waitforsecs 1, nothing loads by 0.9 seconds, and level 5, the current
		// index plus one, is loaded by 1.1 seconds.
		Application.LoadLevel(4);
		Make<loadnextscene>().waitforsecs = 1f;
		Scene.Run(0.9f);
		Assert.Equal(4, Application.loadedLevel);
		Scene.Run(0.2f);
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void PagefliptimerLoadsLevelLoadsceneAfterWaitforsecs()
	{
		pagefliptimer timer = Make<pagefliptimer>();
		(timer.waitforsecs, timer.loadscene) = (1f, 7);
		Scene.Run(0.9f);
		Assert.Equal(0, Application.loadedLevel);
		Scene.Run(0.2f);
		Assert.Equal(7, Application.loadedLevel);
	}
}
