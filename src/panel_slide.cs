/*
 * Slides a UI panel between its start position and a raised one, moving rt.position each frame by
 * deltaTime times 3 of the remaining gap to targetpos. If readbyme on the GameController
 * scene_loader is false, Start snaps the panel up at once; OnArrowClicked toggles between the two
 * targets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class panel_slide : MonoBehaviour {
RectTransform rt ;
scene_loader music ;

Vector3 currentpos ;
public float moveupby = 10.0f ;
Vector3 targetposup ;
Vector3 targetpos ;
bool panelupstate = false ;
	// Use this for initialization
	void Start () {
	  if (GameObject.FindGameObjectWithTag ("GameController")) {
	     music = GameObject.FindGameObjectWithTag ("GameController").GetComponent<scene_loader>();
	}
	
	rt = transform.GetComponent<RectTransform>();
	currentpos = rt.position ;
	targetpos = currentpos ;
 	if (music) {
	if (music.readbyme) {
	Debug.Log ("down") ;
		} else {
		Debug.Log ("up") ;
		    // moveupby is used as the absolute Y position, not as an amount added to the start Y.
		    rt.position = new Vector3(currentpos.x,moveupby,currentpos.z);
		    targetpos = new Vector3(currentpos.x,moveupby,currentpos.z);
	    panelupstate=true;
	}
		}
	}
	
	// Update is called once per frame
	void Update () {

	rt.position = Vector3.Lerp(rt.position, targetpos, (Time.deltaTime*3.0f));

	}
	
	public void OnClicked () {
	 Debug.Log ("TextToggle") ;
	}
	
	 public void OnArrowClicked () {
	   if (!panelupstate) {
	     Debug.Log ("up") ;
		     targetpos = new Vector3(currentpos.x,moveupby,currentpos.z);
		     panelupstate=true;
	     } else {
	     Debug.Log ("down") ;
		     targetpos = currentpos ;
		     panelupstate=false;
	     }
	  }

}
