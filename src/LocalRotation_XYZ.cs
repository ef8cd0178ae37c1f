/*
 * Keeps a rotation of rotx, roty, rotz layered on the object's own orientation: each frame it
 * undoes last frame's angles in reverse order, z then y then x, and applies the current ones.
 */
using UnityEngine;

public class LocalRotation_XYZ : MonoBehaviour {
	float lastrotx ;
	float lastroty ;
	float lastrotz ;
	public float rotx ;
	public float roty ;
	public float rotz ;

	// Use this for initialization
	void Start () {
		lastrotx = 0 ;
		lastroty = 0 ;
		lastrotz = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,0,-lastrotz);
		transform.Rotate(0,-lastroty,0);
        transform.Rotate(-lastrotx,0,0);
        transform.Rotate(rotx,0,0);
		transform.Rotate(0,roty,0);
		transform.Rotate(0,0,rotz);
		lastrotx = rotx ;
		lastroty = roty ;
		lastrotz = rotz ;
	}
}
