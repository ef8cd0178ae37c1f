using UnityEngine;

public class move_y_sin : MonoBehaviour {
	public float speed ;
	public float amplitude ;
	float step ;
	// Use this for initialization
	void Start () {
	 step = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
	 step = step + (Time.deltaTime*speed) ;
	 if (step > 360)
	 {
	       step = step-360 ;
  	 }
	 // Adds a sine-sized step every frame, so amplitude sets the distance per frame, not the total
	 // swing.
	 transform.Translate(0,Mathf.Sin(step* Mathf.PI / 180.0f) * amplitude,0);
	}
}
