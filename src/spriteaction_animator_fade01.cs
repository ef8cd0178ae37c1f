/*
 * On touch, cross-fades into the Action animation over 0.2 seconds and plays a randomly chosen
 * clip, but only when idle.
 */
using System;
using UnityEngine;
public class spriteaction_animator_fade01 : MonoBehaviour
{
	private Animator anim;
	public AudioClip actionsfx1;
	public AudioClip actionsfx2;
	private AudioSource audiosource;
	private void Start()
	{
		this.anim = base.transform.GetComponent<Animator>();
		this.audiosource = base.transform.GetComponent<AudioSource>();
	}
	private void Update()
	{
	}
	public void Touched()
	{
		// All four conditions must hold: an AudioSource exists, layer 0 is neither in Action nor
		// transitioning, and no clip is playing; otherwise the touch is ignored entirely.
		if (this.audiosource && !this.anim.GetCurrentAnimatorStateInfo(0).IsName("Action") && !this.audiosource.isPlaying && !this.anim.IsInTransition(0))
		{
			this.anim.CrossFade("Action", 0.2f);
			// Roughly even choice, falling back to actionsfx1 when actionsfx2 is unassigned.
			if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
			{
				this.audiosource.clip = this.actionsfx1;
				this.audiosource.Play();
			}
			else if (this.actionsfx2)
			{
				this.audiosource.clip = this.actionsfx2;
				this.audiosource.Play();
			}
			else
			{
				this.audiosource.clip = this.actionsfx1;
				this.audiosource.Play();
			}
		}
	}
}
