/*
 * Touched plays actionsfx1 or actionsfx2 as a one-shot with roughly even odds, and does nothing
 * when the object has no AudioSource.
 */
using System;
using UnityEngine;
public class soundfx : MonoBehaviour
{
	public AudioClip actionsfx1;
	public AudioClip actionsfx2;
	private AudioSource audiosource;
	private void Start()
	{
		this.audiosource = base.transform.GetComponent<AudioSource>();
	}
	private void Update()
	{
	}
	public void Touched()
	{
		if (this.audiosource)
		{
			if (UnityEngine.Random.Range(0f, 1f) > 0.5f)
			{
				this.audiosource.PlayOneShot(this.actionsfx1);
			}
			else
			{
				this.audiosource.PlayOneShot(this.actionsfx2);
			}
		}
	}
}
