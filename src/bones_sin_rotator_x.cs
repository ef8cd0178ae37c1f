/*
 * Bends a chain of bones with a travelling sine wave on their local X angles; each Update advances
 * the angle step, wrapping past 360, and raises amplitude and phase from bone to bone.
 */
using UnityEngine;
using System.Collections.Generic;

public class bones_sin_rotator_x : MonoBehaviour {

	public List<GameObject> bones = new List<GameObject>();
	/// <summary>
	/// Follows only the first child at each level, stopping at the first one not tagged Bone or
	/// with no children.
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
            // Each bone gets its wave value minus the previous bone's, so the nested rotations add
            // back up to the wave; offset sits in both terms and so cancels for every bone but the
            // first.
            bones[a].transform.localEulerAngles = new Vector3((result-lastresult),bones[a].transform.localEulerAngles.y,bones[a].transform.localEulerAngles.z);
             lastresult = Mathf.Sin((step+phase)* Mathf.PI / 180.0f) * amplitude + offset ;       
             amplitude = amplitude + amplitudestep ;
             phase = phase + phasestep ;
		}
	}
}
