/*
 * Reacts to Touched messages: with destroyontouch set it deactivates this object, and on every
 * touch it activates whichever of unhide1 to unhide3 are assigned. The splash emitter and sound
 * play only on the touch whose zero-based count equals clickcountsp1.
 */
using UnityEngine;

public class destroy_hide : MonoBehaviour {
public bool destroyontouch ;
public GameObject splash ;
EllipsoidParticleEmitter splashem ;

AudioSource audios ;
int clickcount ;
public int clickcountsp1 ;
public GameObject unhide1 ;
public GameObject unhide2 ;
public GameObject unhide3 ;

	// Use this for initialization
	void Start () {
	 if (splash) { 
	   	splashem = splash.GetComponent<EllipsoidParticleEmitter>() ;
		audios = splash.GetComponent<AudioSource>() ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	 public void Touched() {
		if (destroyontouch) {
		  	// Deactivating the object does not end this call, so the emit and unhide steps below
		  	// still run.
		  	Hide (0) ;
		  	if (clickcount==clickcountsp1) {  
		  		Emit() ;
          	}
          	if (unhide1){
	  			unhide1.SetActive(true);
	  		}
	  		if (unhide2){
	  			unhide2.SetActive(true);
	  		}
	  		if (unhide3){
	  			unhide3.SetActive(true);
	  		}
		} else {
			if (clickcount==clickcountsp1) {  
		  		Emit() ;
          	}
			if (unhide1){
	  			unhide1.SetActive(true);
	  		}
	  		if (unhide2){
	  			unhide2.SetActive(true);
	  		}
	  		if (unhide3){
	  			unhide3.SetActive(true);
	  		}
		}
		clickcount = clickcount + 1 ;
	}
	
	 public void Destroy() {
      Destroy(gameObject) ;
	   }
	 public void Hide(int index) {
	 gameObject.SetActive(false);
	 if (index!=0){
	   Application.LoadLevel(index);
	   }
	 }
	 
	 public void Emit() {
	 if (splashem) {
	      splashem.emit = true ;
	      }
		if (audios) {
		    audios.Play() ;
		}   
		   
	   }
}
