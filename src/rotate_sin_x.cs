/*
 * Each frame rotates about local x by a cosine of accumulated time, so the object rocks back and
 * forth; amplitude sets the peak per-frame turn, speed the rate, phase the starting offset.
 */
using UnityEngine;
public class rotate_sin_x : MonoBehaviour
{
	public float amplitude = 0.01f;
	public float speed = 1f;
	public float phase;
	private float result;
	private float step;
	private void Start()
	{
		this.step = 0f;
	}
	private void Update()
	{
		this.step += Time.deltaTime * this.speed;
		this.result = Mathf.Cos(this.step + this.phase) * this.amplitude;
		base.transform.Rotate(new Vector3(this.result, 0f, 0f));
	}
}
