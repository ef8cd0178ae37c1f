/*
 * Keeps one music player across scene loads: it starts the title clip, switches clip and volume by
 * loaded level index, and restarts playback whenever it stops. The readbyme flag, set through
 * SetReadTrue and SetReadFalse, is read by read_on_off.
 */
using System;
using UnityEngine;
public class scene_loader : MonoBehaviour
{
	public AudioClip titlemusic;
	public AudioClip slidemusic;
	public AudioClip finalmusic;
	public bool readbyme;
	public AudioSource source;
	public void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
		// A copy that arrives with a newly loaded scene sees two instances and destroys itself, so
		// the first player keeps running.
		if (UnityEngine.Object.FindObjectsOfType(base.GetType()).Length > 1)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	private void Start()
	{
		this.source.clip = this.titlemusic;
		this.source.Play();
	}
	private void OnLevelWasLoaded(int level)
	{
		// Levels other than 0, 1, 15 and 16 keep the current clip and volume.
		if (level == 0)
		{
			this.source.volume = 0.45f;
			this.source.clip = this.titlemusic;
		}
		if (level == 1)
		{
			this.source.volume = 0.45f;
			this.source.clip = this.slidemusic;
		}
		if (level == 15)
		{
			this.source.volume = 0.45f;
			this.source.clip = this.slidemusic;
		}
		if (level == 16)
		{
			this.source.volume = 0.21f;
			this.source.clip = this.finalmusic;
		}
	}
	public void SetReadFalse()
	{
		this.readbyme = false;
	}
	public void SetReadTrue()
	{
		this.readbyme = true;
	}
	private void Update()
	{
		if (!this.source.isPlaying)
		{
			this.source.Play();
		}
	}
}
