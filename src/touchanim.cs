/*
 * Touched sets the Animator's speed to touchanimspeed, and Update eases it back toward animspeed
 * by lerping at factor deltaTime*2.
 */
using UnityEngine;
public class touchanim : MonoBehaviour
{
	private Animator anim;
	public float animspeed = 1f;
	public float touchanimspeed = 12f;
	private void Start()
	{
		this.anim = base.GetComponent<Animator>();
		this.anim.speed = this.animspeed;
	}
	private void Update()
	{
		this.anim.speed = Mathf.Lerp(this.anim.speed, this.animspeed, Time.deltaTime * 2f);
	}
	public void Touched()
	{
		this.anim.speed = this.touchanimspeed;
	}
}
