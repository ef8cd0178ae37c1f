using UnityEngine;

public class Move_Sin_Z : MonoBehaviour {
	float xorig ;
	float yorig ;
	float zorig ;
	float phase ;
	public float speed = 1.0f ;
	public float ampy = 1.0f ;

	// Use this for initialization
	void Start () {
		yorig = transform.position.y ;
		phase = Random.Range(0,10) ;
	}
	
	// Update is called once per frame
	void Update () {
		// Only y is driven; x and z are read back each frame, so other movement on them is kept.
		transform.position = new Vector3(transform.position.x,yorig+Mathf.Sin((Time.time+phase)*speed)*ampy,transform.position.z) ;
	}
}
