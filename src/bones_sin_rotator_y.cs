/*
 * Drives a bone chain with a travelling sine wave on local Y angles, keeping X and Z; each Update
 * moves the angle step on, wrapping past 360, while amplitude and phase grow by amplitudestep and
 * phasestep per bone.
 */
using UnityEngine;
using System.Collections.Generic;

public class bones_sin_rotator_y : MonoBehaviour {

	public List<GameObject> bones = new List<GameObject>();
	/// <summary>
	/// Walks down first children only, collecting each Bone-tagged one, and ends at an untagged
	/// child or at a bone with no children.
	/// </summary>
	void GetAllChild(Transform t) {
		if	(t.GetChild(0).transform.tag == "Bone"){
			bones.Add(t.GetChild(0).gameObject) ;
			if(t.GetChild(0).transform.childCount > 0){
				  GetAllChild(t.GetChild(0)) ; // do recursion call to method
					}
				}
            } // end GetAllChild
        
	public float amplitudestart = 0.01f ;
	public float phasestart ;
	public float amplitudestep = 0.1f ;
	public float phasestep = 1.0f ;
	public float offset ;
	public float speed = 1.0f ;
	float step ;
	float result ;
	float phase ;
	float amplitude ;
	float lastresult ;
	// Use this for initialization
	void Start () {
		GetAllChild(transform) ;
		step = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		lastresult = 0 ;
		phase = phasestart ;
		amplitude = amplitudestart ;
        step = step + (Time.deltaTime * speed) ;
        if (step > 360)
             {
             step = step-360 ;
             }
		for (int a=0; a<bones.Count; a++) {
			result = Mathf.Sin((step+phase)* Mathf.PI / 180.0f) * amplitude + offset ;       
            // Y gets this bone's wave value minus the previous bone's, so the nested rotations sum
            // to the wave itself; offset, present in both terms, only shifts the first bone.
            bones[a].transform.localEulerAngles = new Vector3(bones[a].transform.localEulerAngles.x,(result-lastresult),bones[a].transform.localEulerAngles.z);
             lastresult = Mathf.Sin((step+phase)* Mathf.PI / 180.0f) * amplitude + offset ;       
             amplitude = amplitude + amplitudestep ;
             phase = phase + phasestep ;
		}
	}
}
