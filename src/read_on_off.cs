/*
 * On start, plays this object's AudioSource only when the GameController-tagged scene_loader
 * exists and its readbyme flag is false.
 */
using UnityEngine;
public class read_on_off : MonoBehaviour
{
	private scene_loader music;
	private void Start()
	{
		if (GameObject.FindGameObjectWithTag("GameController"))
		{
			this.music = GameObject.FindGameObjectWithTag("GameController").GetComponent<scene_loader>();
		}
		if (this.music && !this.music.readbyme)
		{
			base.GetComponent<AudioSource>().Play();
		}
	}
	private void Update()
	{
	}
}
