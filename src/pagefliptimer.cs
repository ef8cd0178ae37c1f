using UnityEngine;

public class pagefliptimer : MonoBehaviour {

	// Use this for initialization
	public int loadscene ;
	/// <summary>
	/// Compared against the seconds counted since Start.
	/// </summary>
	public float waitforsecs = 3.0f ;
	float secs = 0.0f;
	void Start () {
	 secs = 0.0f ;
	}
	
	// Update is called once per frame
	void Update () {
	 secs = secs + Time.deltaTime ;
	 if (waitforsecs<secs) {
	   Application.LoadLevel(loadscene) ;
	   }
	}
}
