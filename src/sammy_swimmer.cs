/*
 * Eases the object's x toward clickposx each frame, while y and z stay fixed at their Start
 * values.
 */
using UnityEngine;
public class sammy_swimmer : MonoBehaviour
{
	public float speed = 1f;
	public float clickposx;
	private Vector3 pos;
	private void Start()
	{
		this.pos.x = base.transform.position.x;
		this.pos.y = base.transform.position.y;
		this.pos.z = base.transform.position.z;
	}
	private void Update()
	{
		// The factor deltaTime*speed closes a fraction of the gap per frame, e.g. 0.016*1 covers
		// 1.6% of the remaining distance.
		this.pos.x = Mathf.Lerp(this.pos.x, this.clickposx, Time.deltaTime * this.speed);
		base.transform.position = this.pos;
	}
}
