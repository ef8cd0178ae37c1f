/*
 * Handles taps in LateUpdate when Fire1 is released: a 2D raycast along the camera ray under the
 * pointer sends Touched up the hit object's hierarchy, reaching handlers such as those in
 * destroy_hide and the Z bone rotators. A miss spawns bubbleparticle at the pointer, at z -15 with
 * no rotation, unless the tagged object's swipe component reports a swipe.
 */
using UnityEngine;

public class click : MonoBehaviour {
public GameObject bubbleparticle ;
GameObject bubble ;
GameObject sammy ;
	swipe sammyswipe ;

	// Use this for initialization
	void Start () {
	  if (GameObject.FindGameObjectWithTag ("Sammy")) {
	   sammy = GameObject.FindGameObjectWithTag ("Sammy");
	if (sammy.GetComponent<swipe>()) {
		sammyswipe = sammy.GetComponent<swipe>() ;
	
	}
		}
}
	
	// Update is called once per frame
	void LateUpdate () {
		if (Input.GetButtonUp("Fire1")){
			Vector3 tochpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
	        if (hit) {
	             hit.transform.SendMessageUpwards("Touched");
	        } else if(sammyswipe) {
				if (!sammyswipe.swiped) {
             		bubble = (GameObject)Instantiate(bubbleparticle, new Vector3 (tochpos.x,tochpos.y,-15.0f ), new Quaternion (0.0f,0.0f, 0.0f, 1.0f)) ;
				}
	        } else {
             	bubble = (GameObject)Instantiate(bubbleparticle, new Vector3 (tochpos.x,tochpos.y,-15.0f ), new Quaternion (0.0f,0.0f, 0.0f, 1.0f)) ;
	        }
        }
	}	
}
