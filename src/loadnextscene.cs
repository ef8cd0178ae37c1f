using UnityEngine;

public class loadnextscene : MonoBehaviour {

	// Use this for initialization
	public int loadscene ;
	public float waitforsecs = 3.0f ;
	float secs = 0.0f;
	void Start () {
	 secs = 0.0f ;
	}
	
	// Update is called once per frame
	void Update () {
	 secs = secs + Time.deltaTime ;
	 // Loads the next build index once waitforsecs has passed since Start.
	 if (waitforsecs<secs) {
	   Application.LoadLevel(Application.loadedLevel + 1) ;
	   }
	}
}
