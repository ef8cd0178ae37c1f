/*
 * Moves the object along local x every frame and respawns, loads the next level or destroys it
 * past end. Touched boosts speed and animation speed, which ease back toward speed and animspeed.
 * The assigned AudioSource gets louder as x rises, and a nonzero stopx halts the object once it
 * passes that point.
 */
using System;
using UnityEngine;
public class swim_x_sammy : MonoBehaviour
{
	public float speed;
	private float speedcurrent;
	public bool nextchapterifleft;
	public float startx;
	public float stopx;
	public float starty;
	public float end;
	public bool left;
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
		// A starty of 0 counts as unset, so respawns reuse the y the object started at.
		if (this.starty == 0f)
		{
			this.starty = base.transform.position.y;
		}
	}
	private void Update()
	{
		if (this.anim)
		{
			this.anim.speed = Mathf.Lerp(this.anim.speed, this.animspeed, Time.deltaTime * 2f);
		}
		this.speedcurrent = Mathf.Lerp(this.speedcurrent, this.speed, Time.deltaTime * 2f);
		base.transform.Translate(this.speedcurrent, 0f, 0f);
		if (this.audios)
		{
			// Volume grows linearly with x: x = -3 gives 0, x = 3 gives 0.5, x = 9 gives 1.
			this.audios.volume = (base.transform.position.x + 3f) / 12f;
		}
		// Once x passes a nonzero stopx, speed and touchspeed are zeroed permanently, so
		// speedcurrent eases to 0 and touches no longer push. The check only looks rightward, and
		// stopx = 0 turns it off.
		if (this.stopx != 0f)
		{
			if (base.transform.position.x > this.stopx)
			{
				this.speed = 0f;
				this.touchspeed = 0f;
			}
		}
		// Moving right, respawn takes priority over nextchapterifleft; moving left can only
		// respawn or be destroyed.
		if (!this.left)
		{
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
		if (!this.left)
		{
			this.speedcurrent += this.touchspeed;
		}
		else
		{
			this.speedcurrent -= this.touchspeed;
		}
		if (this.anim)
		{
			this.anim.speed = this.touchanimspeed;
		}
	}
}
