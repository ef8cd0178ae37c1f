/*
 * Moves the object along local x every frame and handles it crossing end by respawning, loading
 * the next level or destroying it. Touched gives a burst of speed and animation speed that Update
 * eases back toward speed and animspeed. With bug set, the AudioSource volume fades with distance
 * from x = 0 and its pitch spikes on touch.
 */
using System;
using UnityEngine;
public class swim_x : MonoBehaviour
{
	public float speed;
	private float speedcurrent;
	public bool nextchapterifleft;
	public float startx;
	public float starty;
	public float end;
	public bool left;
	public bool bug;
	public AudioSource audios;
	private Animator anim;
	public float animspeed = 1f;
	public float touchspeed = 0.1f;
	public float touchanimspeed = 12f;
	public bool respawn = true;
	private void Start()
	{
		this.anim = base.GetComponent<Animator>();
		this.anim.speed = this.animspeed;
		this.speedcurrent = this.speed;
		this.audios = base.transform.GetComponent<AudioSource>();
		// A starty of 0 counts as unset, so respawns reuse the y the object started at.
		if (this.starty == 0f)
		{
			this.starty = base.transform.position.y;
		}
	}
	private void Update()
	{
		if (this.bug && this.audios)
		{
			// Volume falls linearly from 0.1 at x = 0 and reaches 0 at |x| = 15; e.g. x = 6 gives
			// 0.1 - 0.04 = 0.06.
			this.audios.volume = 0.1f - Mathf.Abs(base.transform.position.x / 150f);
			this.audios.pitch = Mathf.Lerp(this.audios.pitch, 1f, Time.deltaTime * 4f);
		}
		if (this.anim)
		{
			this.anim.speed = Mathf.Lerp(this.anim.speed, this.animspeed, Time.deltaTime * 2f);
		}
		// Translate moves by speedcurrent per frame, not per second; the lerp pulls any touch
		// boost back toward speed at factor deltaTime*2.
		this.speedcurrent = Mathf.Lerp(this.speedcurrent, this.speed, Time.deltaTime * 2f);
		base.transform.Translate(this.speedcurrent, 0f, 0f);
		if (!this.left)
		{
			// Moving right, crossing end respawns first; only with respawn off does
			// nextchapterifleft load the next build index, otherwise the object is destroyed. The
			// leftward branch has no level load.
			if (base.transform.position.x > this.end)
			{
				if (this.respawn)
				{
					base.transform.position = new Vector3(this.startx, this.starty, base.transform.position.z);
				}
				else if (this.nextchapterifleft)
				{
					Application.LoadLevel(Application.loadedLevel + 1);
				}
				else
				{
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
		}
		else
		{
			if (base.transform.position.x < this.end)
			{
				if (this.respawn)
				{
					base.transform.position = new Vector3(this.startx, this.starty, base.transform.position.z);
				}
				else
				{
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
		}
	}
	public void Touched()
	{
		// Adds touchspeed for rightward movers and subtracts it for leftward ones; Update then
		// eases speedcurrent back to speed.
		if (!this.left)
		{
			this.speedcurrent += this.touchspeed;
		}
		else
		{
			this.speedcurrent -= this.touchspeed;
		}
		if (this.bug && this.audios)
		{
			this.audios.pitch = 1.3f;
		}
		if (this.anim)
		{
			this.anim.speed = this.touchanimspeed;
		}
	}
}
