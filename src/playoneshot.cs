/*
 * Watches this object's particle emitter and, on the first frame its emit flag is true, plays the
 * sfx object's AudioSource and activates any assigned unhide objects; done keeps this from
 * repeating.
 */
using UnityEngine;

public class playoneshot : MonoBehaviour {
public GameObject sfx ;
public GameObject unhide1 ;
public GameObject unhide2 ;
public GameObject unhide3 ;
	// Use this for initialization
	bool done ;
	AudioSource audios ;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if (GetComponent<EllipsoidParticleEmitter>().emit ==true && !done)
        {
          sfx.GetComponent<AudioSource>().Play ();
          if (unhide1){
	  			unhide1.SetActive(true);
	  		}
	  		if (unhide2){
	  			unhide2.SetActive(true);
	  		}
	  		if (unhide3){
	  			unhide3.SetActive(true);
	  		}
          done = true ;
        } // end if
	}	
}
