// The host's part for one page: builds the scene from the real scripts, runs frames at 60 fps,
// taps as a reader would, presses the share button and turns the page.
using Console = System.Console;
using UnityEngine;
using UnityEngine.UI;

Scene.Clear();
// A fixed seed makes every Random.Range the scripts draw come out the same on each run, so the
// printed lines repeat.
Random.InitState(1);
// Tagged MainCamera so that Camera.main, which looks up that tag, finds this camera; it sits at x
// 0, y 0, which the pixel arithmetic in Tap relies on.
GameObject cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
cameraObject.transform.position = new Vector3(0f, 0f, -10f);
Camera camera = cameraObject.AddComponent<Camera>();

GameObject controller = new GameObject("GameController") { tag = "GameController" };
scene_loader music = controller.AddComponent<scene_loader>();
music.source = controller.AddComponent<AudioSource>();
music.titlemusic = new AudioClip("title music", 90f);
music.slidemusic = new AudioClip("slide music", 90f);
music.finalmusic = new AudioClip("final music", 90f);

GameObject fish = new GameObject("fish");
fish.transform.position = new Vector3(-4f, -1f, 0f);
fish.AddComponent<Animator>();
AudioSource fishSound = fish.AddComponent<AudioSource>();
fish.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
swim_x swimmer = fish.AddComponent<swim_x>();
swimmer.speed = 0.01f;
swimmer.startx = -8f;
swimmer.end = 8f;
soundfx splash = fish.AddComponent<soundfx>();
splash.actionsfx1 = new AudioClip("splash", 0.5f);
splash.actionsfx2 = new AudioClip("giggle", 0.5f);

GameObject bubble = new GameObject("bubble");
bubble.AddComponent<EllipsoidParticleEmitter>();
new GameObject("touch").AddComponent<click>().bubbleparticle = bubble;

GameObject pulse = new GameObject("pulse text");
pulse.AddComponent<Text>().text = "tap to read on";
pulse.AddComponent<textpulse>();
GameObject page = new GameObject("page text");
page.AddComponent<Text>();
guitext words = page.AddComponent<guitext>();
words.text1 = "Once upon a time, a little fish lived in a river.";
words.text2 = "Every morning it swam out to see the sea.";
words.pulsetext = pulse;

GameObject buttons = new GameObject("buttons");
gui menu = buttons.AddComponent<gui>();
menu.diffusion = buttons.AddComponent<Diffusion>();

// Two seconds at 60 fps is 120 frames; the first of them calls Start on every behaviour added
// above before any Update.
Scene.Run(2f);
Console.WriteLine($"music: {music.source.clip.name}, playing {music.source.isPlaying}");
Console.WriteLine($"page text: {page.GetComponent<Text>().text}");
float before = fish.transform.position.x;
Scene.Frame(1f / 60f);
Console.WriteLine($"fish at x {fish.transform.position.x:F3}, swimming {fish.transform.position.x - before:F3} a frame");
Tap(fish.transform.position);
before = fish.transform.position.x;
Scene.Frame(1f / 60f);
Console.WriteLine($"tapped the fish: x {fish.transform.position.x:F3}, swimming {fish.transform.position.x - before:F3} a frame, played {fishSound.played[fishSound.played.Count - 1].name}");
// The point (3, 2) is far from the fish's 2×1 box, so the hit test finds nothing here and the tap
// lands on the water.
Tap(new Vector3(3f, 2f, 0f));
// Instantiate appends (Clone) to a copy's name, so only the bubbles made by taps are printed and
// the template bubble is skipped.
foreach (EllipsoidParticleEmitter made in Object.FindObjectsOfType(typeof(EllipsoidParticleEmitter)))
	if (made.name.EndsWith("(Clone)")) Console.WriteLine($"tapped the water: {made.name} at {made.transform.position}");
Scene.Run(2f);
Console.WriteLine($"page text: {page.GetComponent<Text>().text}");
menu.DiffusionShare();
menu.NextChapter();
Scene.Frame(1f / 60f);
// (bool)fish turns false once the fish object is destroyed, so this shows whether the page turn
// removed it.
Console.WriteLine($"level {Application.loadedLevel}: music {music.source.clip.name} at volume {music.source.volume}, playing {music.source.isPlaying}; fish left: {(bool)fish}");

// A tap: the mouse pressed and released over a world point, a frame each.
void Tap(Vector3 world)
{
	// The camera keeps the default orthographicSize of 5, so 768 / 10 = 76.8 pixels per world
	// unit. With the camera centred on (0, 0), the fish's start at (-4, -1) maps to the pixel
	// (204.8, 307.2), the inverse of ScreenToWorldPoint.
	float pixelsPerUnit = Screen.height / (2f * camera.orthographicSize);
	Input.MoveMouse(Screen.width / 2f + world.x * pixelsPerUnit, Screen.height / 2f + world.y * pixelsPerUnit);
	// Press and release each get their own frame because Input works out button down and up from
	// the change between one frame and the next; both in one frame would show neither.
	Input.Press();
	Scene.Frame(1f / 60f);
	Input.Release();
	Scene.Frame(1f / 60f);
}
