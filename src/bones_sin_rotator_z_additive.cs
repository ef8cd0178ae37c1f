/*
 * Waves a bone chain around Z but writes each bone's share into the rotz field of its
 * LocalRotation_XYZ instead of setting the angle, so the wave is layered on the bone's own
 * orientation. The chain is chosen from rootbone, bonestartlevel or this object, and Touched sets
 * the current speed to touchspeed, which then eases back toward speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class bones_sin_rotator_z_additive : MonoBehaviour {
    public GameObject rootbone ;
	public List<LocalRotation_XYZ> bones = new List<LocalRotation_XYZ>();
    float speedcurrent ;
	void GetAllChild(Transform t) {
		// Stops when there is no child or the first child is not tagged Bone.
		if	(t.childCount > 0 && t.GetChild(0).transform.tag == "Bone"){
			bones.Add(t.GetChild(0).gameObject.GetComponent<LocalRotation_XYZ>()) ;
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
	public float step ;
	public float result ;
	float phase ;
	float amplitude ;
	float lastresult ;
	// Use this for initialization
	void Start () {
        if (rootbone) {
		bones.Add(rootbone.GetComponent<LocalRotation_XYZ>() ) ;
		GetAllChild(rootbone.transform);
		} else if (bonestartlevel>0) {
        GetAllChild(transform.GetChild(bonestartlevel-1)) ;
        } else {
        GetAllChild(transform) ;
        }
		step = 0 ;
        speedcurrent = speed ;
	}
	
	// Update is called once per frame
	void Update () {
        speedcurrent = Mathf.Lerp (speedcurrent, speed,Time.deltaTime * 2.0f) ;
		result = 0 ;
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
             // Only the change from the previous bone's value is stored; LocalRotation_XYZ undoes
             // last frame's rotz before applying the new one, so it does not build up across
             // frames.
             bones[a].rotz = (result-lastresult) ;
             lastresult = Mathf.Sin((step+phase)* Mathf.PI / 180.0f) * amplitude ;       
             amplitude = amplitude + amplitudestep ;
             phase = phase + phasestep ;
		}
	}
     public void Touched() {
          speedcurrent = touchspeed ;
	}
}
