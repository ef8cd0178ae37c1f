/*
 * Touched cross-fades the assigned Animator into the Headanim state over 0.1 seconds.
 */
using UnityEngine;
public class sammy_animator : MonoBehaviour
{
	public Animator anim;
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void Touched()
	{
		this.anim.CrossFade("Headanim", 0.1f);
	}
}
