/*
 * Button handlers that move between scenes by build index, relative to the loaded scene or back to
 * scene 0. NextChapterFalse and NextChapterTrue first set readbyme on the scene_loader found by
 * the GameController tag, the flag guitext and panel_slide also read; music stays null when no
 * such object exists. DiffusionShare hands diffusion a message, a store link and the share icon's
 * streaming-assets file path.
 */
using UnityEngine;

public class gui : MonoBehaviour {
public Diffusion diffusion ;
scene_loader music ;
	// Use this for initialization
	void Start () {
	if (GameObject.FindGameObjectWithTag ("GameController")) {
	     music = GameObject.FindGameObjectWithTag ("GameController").GetComponent<scene_loader>();
	}
}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void NextChapter () {
	   Application.LoadLevel(Application.loadedLevel + 1) ;
	}
	
	public void MainMenu () {
	   Application.LoadLevel(0) ;
	}
	
	public void NextChapterFalse () {
	    music.readbyme = false ;
	   Application.LoadLevel(Application.loadedLevel + 1) ;
	}
	
	public void NextChapterTrue () {
	    music.readbyme = true ;
	   Application.LoadLevel(Application.loadedLevel + 1) ;
	}
	
	public void PrevChapter () {
	   Application.LoadLevel(Application.loadedLevel - 1) ;
	}
	
	public void DiffusionShare () {
		diffusion.Share ("I’ve just played with an amazing interactive storybook called Sammy the Salmon, and I had such a great fun. Click here to download it.",
	                 "https://itunes.apple.com/us/app/sammy-the-salmon/id0000000000", "file://" + Application.streamingAssetsPath + "/shareicon.png");
	}
}
