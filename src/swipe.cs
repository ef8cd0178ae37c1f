/*
 * Treats a quick rightward drag of the Fire1 button as a swipe: on release, if it lasted under
 * timetreshold seconds and moved right farther than swipelengthtresh pixels, it sends Touched to
 * this object's components and sets swiped.
 */
using UnityEngine;
public class swipe : MonoBehaviour
{
	private Vector2 swipestart;
	private Vector2 swipeend;
	private float time1;
	private float time2;
	private float swipetime;
	private float swipelength;
	public float timetreshold;
	public float swipelengthtresh;
	public bool swiped;
	private void Start()
	{
		this.swipestart = Vector3.zero;
		this.swipeend = Vector3.zero;
		// Start overrides any Inspector value with a tenth of the screen width, e.g. 108 pixels on
		// a 1080-wide screen.
		this.swipelengthtresh = Screen.width / 10f;
	}
	private void Update()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			this.swiped = false;
			this.swipestart = Input.mousePosition;
			this.time1 = Time.time;
			GUI.Label(new Rect(this.swipestart.x, this.swipestart.y, 10f, 50f), "start");
		}
		if (Input.GetButtonUp("Fire1"))
		{
			this.swipeend = Input.mousePosition;
			this.time2 = Time.time;
			this.swipetime = this.time2 - this.time1;
			// Only horizontal travel counts, and a leftward drag gives a negative length, so it
			// never passes.
			this.swipelength = this.swipeend.x - this.swipestart.x;
			if (this.timetreshold > this.swipetime && this.swipelength > this.swipelengthtresh)
			{
				base.SendMessage("Touched");
				this.swiped = true;
			}
		}
	}
}
