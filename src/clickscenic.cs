using UnityEngine;

public class clickscenic : MonoBehaviour {
GameObject bubble ;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Acts on press; only hits on 2D colliders get Touched, and misses do nothing.
		if (Input.GetButtonDown("Fire1")){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
	        if (hit) {
	             hit.transform.SendMessageUpwards("Touched");
	        }
        }
	}	
}
