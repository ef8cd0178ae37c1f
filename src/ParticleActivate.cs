using UnityEngine;

public class ParticleActivate : MonoBehaviour {
EllipsoidParticleEmitter em ;
	// Use this for initialization
	void Start () {
		em = GetComponent<EllipsoidParticleEmitter>() ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Emit() {
	      // Turns emission on and leaves it on; nothing here turns it off.
	      em.emit = true ;
	   }
}
