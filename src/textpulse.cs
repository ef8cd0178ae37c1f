/*
 * Pulses the Text's alpha on a two-second cycle, fading toward 0 during the first second and back
 * toward 1 during the second, each over 0.45 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class textpulse : MonoBehaviour
{
	private Text text;
	private bool done;
	private float timer;
	private void Start()
	{
		this.text = base.GetComponent<Text>();
	}
	private void Update()
	{
		this.timer += Time.deltaTime;
		if (this.timer < 1f)
		{
			this.text.CrossFadeAlpha(0f, 0.45f, false);
		}
		if (this.timer > 1f)
		{
			this.text.CrossFadeAlpha(1f, 0.45f, false);
		}
		if (this.timer > 2f)
		{
			this.timer = 0f;
		}
	}
}
