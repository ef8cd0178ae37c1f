/*
 * Waves a bone chain around local Z with a sine whose speed a touch can kick up. Start picks the
 * chain: rootbone plus its descendants, else the chain under child bonestartlevel-1, else this
 * object's own chain. Update gives each bone the change in wave value from the previous bone, and
 * Touched adds touchspeed to the current speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class bones_sin_rotator_z : MonoBehaviour {
    public GameObject rootbone ;
	public List<GameObject> bones = new List<GameObject>();
    float speedcurrent ;
	void GetAllChild(Transform t) {
		if	(t.GetChild(0).transform.tag == "Bone"){
			bones.Add(t.GetChild(0).gameObject) ;
			if(t.GetChild(0).transform.childCount > 0){
				  GetAllChild(t.GetChild(0)) ; // do recursion call to method
					}
				}
            } // end GetAllChild
        
    public int bonestartlevel ;
	public float amplitudestart ;
	public float amplitudestep = 1.0f ;
	public float phasestart ;
	public float phasestep = -40.0f ;
	public float offset ;
	public float speed = 50.0f ;
    public float touchspeed = 100.0f ;
	float step ;
	public float result ;
	float phase ;
	float amplitude ;
	float lastresult ;
	// Use this for initialization
	void Start () {
        if (rootbone) {
		bones.Add(rootbone) ;
		GetAllChild(rootbone.transform);
		} else if (bonestartlevel>0) {
        // The child at index bonestartlevel-1 is only where the walk starts; unlike rootbone, it
        // is not added to the list itself.
        GetAllChild(transform.GetChild(bonestartlevel-1)) ;
        } else {
        GetAllChild(transform) ;
        }
		step = 0 ;
        speedcurrent = speed ;
	}
	
	// Update is called once per frame
	void Update () {
        // speedcurrent closes a fraction of its gap to speed each frame; at 60 fps (t about 0.033)
        // a touch lifting it from 50 to 150 loses about 3.3 of the 100 surplus in the first frame.
        speedcurrent = Mathf.Lerp (speedcurrent, speed,Time.deltaTime * 2.0f) ;
		lastresult = 0 ;
		phase = phasestart ;
		amplitude = amplitudestart ;
        step = step + (Time.deltaTime * speedcurrent) ;
        if (step > 360)
             {
             step = step-360 ;
             }
		for (int a=0; a<bones.Count; a++) {
			result = Mathf.Sin((step+phase)* Mathf.PI / 180.0f) * amplitude ;
            if (a==0) {
                // offset is added only to the first bone and is left out of lastresult, so it
                // tilts the whole chain rather than cancelling.
                bones[a].transform.localEulerAngles = new Vector3(bones[a].transform.localEulerAngles.x,bones[a].transform.localEulerAngles.y,(result-lastresult+offset));
            } else {   
            bones[a].transform.localEulerAngles = new Vector3(bones[a].transform.localEulerAngles.x,bones[a].transform.localEulerAngles.y,(result-lastresult));
            }
             lastresult = Mathf.Sin((step+phase)* Mathf.PI / 180.0f) * amplitude ;       
             amplitude = amplitude + amplitudestep ;
             phase = phase + phasestep ;
             
		}
	}
     public void Touched() {
          speedcurrent = speedcurrent + touchspeed ;
	}
}
