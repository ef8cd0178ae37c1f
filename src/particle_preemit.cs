using UnityEngine;

public class particle_preemit : MonoBehaviour {
EllipsoidParticleEmitter pe ;
public float pretime ;
	// Use this for initialization
	void Start () {
		pe = transform.GetComponent<EllipsoidParticleEmitter>() ;
		// Runs 20 simulation steps of pretime each, so particles already fill the area at start.
		// For example, a pretime of 0.5 gives 10 seconds.
		for (int i=0; i<20; i++) {
	      pe.Simulate(pretime) ;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
