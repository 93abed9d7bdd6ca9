/*
 * Animates a sprite sheet by setting the material's texture scale and offset. Frames run across
 * the sheet and animations are stacked down it. Start sizes one tile and starts a repeating
 * PlayAnimation timer. The timer steps currentframe according to aniType. Each frame, Update
 * restarts that timer when aniSpeed or currentAni changes, or pins a fixed frame when aniFrame is
 * nonzero, and then rewrites the offset.
 */
using UnityEngine;

public class SpriteScript : MonoBehaviour {
	
	public string ooooooo;
	
	public int TotalFrames = 1;
	public int TotalAnimation = 1;
	public int currentAni = 1; //Initial Ani Number
	public float aniSpeed = 0.1f; //Speed of the Animation in Seconds
	public int aniType = 1;
	public int aniFrame;
	public bool aniRewind;
	
	//Do Not Change
	private bool pingpong = true;
	private float tilesizex;
	private float tilesizey;
	private int currentframe;
	private float newSpeed;
	private int newAniNum;
 
	void Start() {
		
		currentframe = 0;

		// Tile width is 1/TotalFrames, for example 4 frames give 0.25. Only the counts listed here
		// are mapped.
		if (TotalFrames==1) {
			tilesizex=1;
		}
		if (TotalFrames==2) {
			tilesizex=0.5f;
		}
		if (TotalFrames==3) {
			tilesizex=0.3333f;
		}
		if (TotalFrames==4) {
			tilesizex=0.25f;
		}
		if (TotalFrames==5) {
			tilesizex=0.2f;
		}
		if (TotalFrames==8) {
			tilesizex=0.125f;
		}
		if (TotalAnimation==1) {
			tilesizey=1;
		}
		if (TotalAnimation==2) {
			tilesizey=0.5f;
		}
		if (TotalAnimation==3) {
			tilesizey=0.3333f;
		}
		if (TotalAnimation==4) {
			tilesizey=0.25f;
		}
		if(TotalAnimation==5) {
			tilesizey=0.2f;
		}
		if (TotalAnimation==8) {
			tilesizey=0.125f;
		}
		
		renderer.material.mainTextureScale = new Vector2(tilesizex, tilesizey);
		//Animation Start
		if(currentAni==1)
		{
			// UV origin is bottom-left, so animation row n starts at 1 - tilesizey*n. For example,
			// with 4 animations, animation 2 gives 1 - 0.5 = 0.5.
			renderer.material.mainTextureOffset = new Vector2(0, 1-tilesizey);
		}
		if(currentAni>=2) {
			renderer.material.mainTextureOffset = new Vector2(0, 1-tilesizey*currentAni);
		}
		
		newSpeed = aniSpeed;
		newAniNum = currentAni;
		// The first step comes after one aniSpeed interval, and later steps follow at the same
		// interval.
		InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
	}
 
	void Update () {
		// An aniFrame of 0 means timed playback. Any other value pins the 1-based frame aniFrame
		// and stops the timer.
		if(aniFrame == 0)
		{
			if(currentAni==1)
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey * (TotalAnimation - 1));
			if(currentAni==2)
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey * (TotalAnimation - 2));
			if(currentAni==3)
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey * (TotalAnimation - 3));
			if(currentAni==4)
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey * (TotalAnimation - 4));
			if(currentAni==5)
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey * (TotalAnimation - 5));
			if(currentAni==6)
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 0);
			// A speed change restarts from frame 0 at the new interval. A speed of 0 just stops
			// the timer.
			if (aniSpeed != newSpeed)
			{
				if(aniSpeed == 0)
				{
					CancelInvoke();
				}
				else
				{
					CancelInvoke();
					currentframe = 0;
					InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
				}
				newSpeed = aniSpeed;
			}
			// Switching to another animation row restarts it from frame 0.
			if (currentAni != newAniNum)
			{
				CancelInvoke();
				currentframe = 0;
				InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
				newAniNum = currentAni;
			}
		}
		else
		{
			CancelInvoke();
			currentframe = aniFrame-1;
		}
		
		// This offset is written every frame after the branch above, so it decides what is drawn.
		if(currentAni==1)
		{
			renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 1-tilesizey);
		}
		if(currentAni>=2) {
			renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 1-tilesizey*currentAni);
		}
		
		
 
	} //void Update
 	
	/// <summary>
	/// Re-arms the PlayAnimation timer, for example after a zero speed or a pinned aniFrame has
	/// cancelled it.
	/// </summary>
	public void Repeat() {
		InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
	}
	
	void PlayAnimation(){
		
		// While the game is paused, ticks change nothing, so the current frame holds.
		if(Static.Pause == 0)
		{
			// Rewind steps back one frame per tick until frame 0, then normal aniType playback
			// resumes.
			if(aniRewind==true)
			{
				if(currentframe>0) {
					currentframe--;
				}
				if(currentframe == 0) {
					aniRewind=false;
				}
			}
			else
			{
				switch (aniType) //aniType
				{
					case 0: //OFF
						currentframe = 0;
						break;
					
					// With 4 frames, the ticks show 1, 2, 3, and then aniType becomes 0, so the
					// next tick returns to frame 0.
					case 1://Play Once
						if(currentframe < TotalFrames-1) {
							currentframe++;
						}
						if(currentframe == TotalFrames-1) {
							aniType = 0;
						}
						break;
					
					case 2://Loop
						currentframe++;
						if(currentframe >= TotalFrames) {
							currentframe = 0;
						}
						break;
					
					// With 4 frames, the sequence runs 0, 1, 2, 3, 2, 1, 0, 1, and so on.
					case 3://Ping Pong
						if(pingpong) {
							currentframe++;
						}
						else {
							currentframe--;
						}
						if(currentframe == 0) {
							pingpong = true;
						}
						if(currentframe == TotalFrames-1) {
							pingpong = false;
						}
						break;
				}
			}
			if(currentAni==1)
			{
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 1-tilesizey);
			}
			if(currentAni>=2)
			{
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 1-tilesizey*currentAni);
			}
		}
	}
}
