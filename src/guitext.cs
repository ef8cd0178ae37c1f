/*
 * Shows text1, then text2, on this object's Text, following the readbyme flag of the scene_loader
 * tagged GameController. With readbyme true, ToggleText flips between the pages and hides
 * pulsetext on the second; with it false, Update switches once to text2 after waitforsecs seconds.
 * Without that object, text1 stays.
 */
using UnityEngine;
using UnityEngine.UI ;

public class guitext : MonoBehaviour {
	scene_loader music ;
	Text text ;
	public string text1 ;
	public string text2 ;
	bool page1 = true ;
	public GameObject pulsetext ;
	bool timerworked ;
	public float waitforsecs = 3.0f ;
	float secs ;
	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectWithTag ("GameController")) {
	     	music = GameObject.FindGameObjectWithTag ("GameController").GetComponent<scene_loader>();
		}
		secs = 0.0f ;
	text = GetComponent<Text>();
  	text.text = text1 ;
	page1 = true ;
	}
	public void ToggleText () {
	if (music) {
	 if (music.readbyme) {
	  if (page1){ 
  	  	text.text = text2 ;
  	  	page1 = false ;
  	  	pulsetext.SetActive(false);
  	  	} else {
    	text.text = text1 ;
  	    page1 = true ;
    	pulsetext.SetActive(true);
		} 
	  }
	 }
  }
	// Update is called once per frame
	void Update () {
	 if (music) {
		if (!music.readbyme) {
			secs = secs + Time.deltaTime ;
			if (!timerworked && waitforsecs<secs && page1) {
  	  		text.text = text2 ;
  	  		page1 = false ;
  	  		timerworked = true ;
  	  		pulsetext.SetActive(false);
			}
	    }
	 }
	}
}
