/*
 * Bobs the object around its start X and Y with a separate sine speed and amplitude per axis,
 * keeping Z fixed; Random.Range(0,10) gives a whole-number phase from 0 to 9.
 */
using UnityEngine;

public class Move_Sin_XZ : MonoBehaviour {
	float xorig ;
	float yorig ;
	float zorig ;
	float phase ;
	public float speedx = 1.0f ;
	public float speedy = 1.0f ;
	public float ampx = 1.0f ;
	public float ampy = 1.0f ;

	// Use this for initialization
	void Start () {
		xorig = transform.position.x ;
		yorig = transform.position.y ;
		zorig = transform.position.z ;
		phase = Random.Range(0,10) ;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(xorig+Mathf.Sin((Time.time+phase)*speedx)*ampx,yorig+Mathf.Sin((Time.time+phase)*speedy)*ampy,zorig) ;
	}
}
