/*
 * Reacts to each touch by optionally playing a random sound and the Action animation, activating
 * up to three linked objects when the touch count reaches each one's clickcount, and optionally
 * hiding itself. clickcount counts touches and advances at the end of every call.
 */
using System;
using UnityEngine;
public class spriteaction_animator : MonoBehaviour
{
	private Animator anim;
	public AudioClip actionsfx1;
	public AudioClip actionsfx2;
	public bool hideself;
	public GameObject actionobject1;
	public bool repeatobject1;
	public int clickcount1;
	public GameObject actionobject2;
	public bool repeatobject2;
	public int clickcount2;
	public GameObject actionobject3;
	public bool repeatobject3;
	public int clickcount3;
	private bool object1played;
	private bool object2played;
	private bool object3played;
	private int clickcount;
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
		if (this.audiosource)
		{
			// Sound starts only when layer 0 is not already in Action and no clip is playing, so
			// rapid touches do not restart audio mid-play.
			if (!this.anim.GetCurrentAnimatorStateInfo(0).IsName("Action") && !this.audiosource.isPlaying)
			{
				// Roughly even choice; the else branch falls back to actionsfx1 when actionsfx2 is
				// unassigned.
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
		if (!this.hideself)
		{
			this.anim.CrossFade("Action", 0f);
		}
		// clickcount holds the number of earlier touches, so clickcount1 = 2 activates
		// actionobject1 on the third touch; the played flag blocks another activation unless
		// repeatobject1 clears it.
		if (this.actionobject1 && !this.object1played && this.clickcount1 == this.clickcount)
		{
			this.actionobject1.SetActive(true);
			this.object1played = true;
			if (this.repeatobject1)
			{
				this.object1played = false;
			}
		}
		if (this.actionobject2 && !this.object2played && this.clickcount2 == this.clickcount)
		{
			this.actionobject2.SetActive(true);
			this.object2played = true;
			if (this.repeatobject2)
			{
				this.object2played = false;
			}
		}
		if (this.actionobject3 && !this.object3played && this.clickcount3 == this.clickcount)
		{
			this.actionobject3.SetActive(true);
			this.object3played = true;
			if (this.repeatobject3)
			{
				this.object3played = false;
			}
		}
		// Hiding comes after the activations, so objects triggered by this touch still appear.
		if (this.hideself)
		{
			base.gameObject.SetActive(false);
		}
		this.clickcount++;
	}
}
