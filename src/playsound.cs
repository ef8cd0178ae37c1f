/*
 * Plays either of two assigned clips as one-shots through the object's own AudioSource, which
 * Start looks up before PlaySound1 or PlaySound2 can use it.
 */
using UnityEngine;
public class playsound : MonoBehaviour
{
	public AudioClip audio1;
	public AudioClip audio2;
	private AudioSource audiosource;
	private void Start()
	{
		this.audiosource = base.transform.GetComponent<AudioSource>();
	}
	private void Update()
	{
	}
	public void PlaySound1()
	{
		this.audiosource.PlayOneShot(this.audio1);
	}
	public void PlaySound2()
	{
		this.audiosource.PlayOneShot(this.audio2);
	}
}
