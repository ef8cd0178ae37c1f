/*
 * Animates a sprite sheet by moving the main texture offset of the renderer's shared material one
 * cell every Delay seconds, row by row across columns cells, wrapping back after TotalFrameNum
 * frames.
 */
using UnityEngine;

public class AnimateSpriteSheet : MonoBehaviour {
	public int TotalFrameNum;
	public float columns = 4 ;
	Renderer mrenderer ;
	public float Delay = 0.5f ;
	public float stepx ;
	public float stepy ;
	float nextframedelay ;
	private float x = 0.0f;
	private float y = 0.0f;
	private Vector2 offset = new Vector2(0.0f, 0.0f);
 	private float currcolumn ;
 	public int currframe ;
 	
	
	// Use this for initialization
	void Start () {
		mrenderer = transform.GetComponent<Renderer>() ;
		nextframedelay = Delay ;
		currcolumn = 0.0f ;
		currframe = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		nextframedelay = nextframedelay - Time.deltaTime ;
		if(nextframedelay<=0){
			// The current offset is applied before advancing, so the first cell shown is 0,0; with
			// columns 4 and stepx 0.25, x runs 0, 0.25, 0.5, 0.75, then resets to 0 as y drops by
			// stepy.
			offset.Set(x,y);
			mrenderer.sharedMaterial.SetTextureOffset("_MainTex",offset);
		    x+=stepx;
		    currcolumn=currcolumn+1;
		    currframe=currframe+1;
		    if(currcolumn>(columns-1)){
		      x=0.0f;
		      currcolumn=0;
		      y-=stepy ;
		      
		    }
		    if(currframe>(TotalFrameNum-1)){
		      x=0.0f;
		      y=0.0f;
		      currframe=0 ;
		      currcolumn=0 ;
		    }
		    
			nextframedelay = Delay ;
		  }
	}
}
