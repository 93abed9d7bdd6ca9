/*
 * Runs a scrolling one-button game, where the shared integer Static.Pause picks what each frame
 * does: 0 play, 1 paused, 2 title, 3 waiting for the first tap, 4 game over, 5 character select, 6
 * info. Update calls GetKey first. GetKey raycasts from the mouse and acts on the ButtonId string
 * of the collider under it. During play, Update then moves the player through Flappy, scrolls the
 * background and spawns pipes, star coins and bubbles from counters. The chosen character lives in
 * Static.PlayerSet, and PlayerSet applies it. OnGUI reads the same state to draw scores, prompts
 * and the unlock grid.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Found by name in Start; PlayerSet calls PSave on its Static component, so the scene must
	/// contain an object with this exact name.
	/// </summary>
	GameObject _StaticManager;

	#region Object
	public GameObject TitlePack;
	public GameObject BtnPack;
	public GameObject CCPack;
	public GameObject Info;
	public GameObject MF;
	public GameObject MG;
	public GameObject PlayerParent;
	public GameObject Player;
	public GameObject PipePack;
	public GameObject StarCoinPack;
	public GameObject BubbleItem;
	public GameObject BackGround;
	#endregion

	#region Script
	/// <summary>
	/// Movement phase read by Flappy: 1 moves PlayerParent along its local forward axis, 0 and 2
	/// move it back at speeds 16 and 8.
	/// </summary>
	public int Flapp=0;
	public float timePrev=0;
	/// <summary>
	/// Seconds since the last pipe; Update spawns a pipe when it reaches 2, so pipes come about
	/// every two seconds.
	/// </summary>
	public float tmpPipe=0;	
	/// <summary>
	/// Counts pipes, not seconds: a star coin spawns after 50 pipes, a bubble after 20.
	/// </summary>
	public float tmpCoin=0;
	public float tmpBubble=0;
	/// <summary>
	/// PlayerParent's z when the current jump started; Flappy measures the jump height from it.
	/// </summary>
	public float Limit=0;
	/// <summary>
	/// Background texture offset, grown by 0.02 per second of frame time while playing or waiting
	/// to start, and reset to 0 on a new round.
	/// </summary>
	public float x=0;
	/// <summary>
	/// One-shot flags: Update sets each to 1 just before calling its spawn method, which clears it,
	/// so each trigger spawns exactly one object.
	/// </summary>
	int ponce=0;
	int sonce=0;
	int bonce=0;
	#endregion

	#region Texture
	public Texture2D Back1;
	public Texture2D Back2;
	public Texture2D Back3;
	public Texture2D Back4;
	public Texture2D Back5;
	public Texture2D Back6;
	public Texture2D Player1;
	public Texture2D Player2;
	public Texture2D Player3;
	public Texture2D Player4;
	public Texture2D Player5;
	public Texture2D Player6;
	public Texture2D Player7;
	public Texture2D Player8;
	public Texture2D Player9;
	public Texture2D Player10;
	public Texture2D Player11;
	public Texture2D Player12;
	#endregion

	#region GUI
	public GUISkin gui24Center;
	public GUISkin gui40Center;
	public GUISkin gui60Center;
	public GUISkin gui160Center;
	#endregion

	/// <summary>
	/// Last ButtonId found under the mouse; it is overwritten on every frame the ray hits a
	/// collider that has one.
	/// </summary>
	public ButtonId Button;
	private RaycastHit hit;
	
	/// <summary>
	/// Puts the scene in the title state (Pause 2) at normal time scale with a zero score. It
	/// applies the saved character and places one bubble far ahead.
	/// </summary>
	void Start () {
		_StaticManager = GameObject.Find("_StaticManager");
		timePrev = Time.time;
		Time.timeScale = 1f;
		SoundManager.S0 = 1;
		Static.Pause = 2;
		Static.Count = 0;
		Static.BubbleOn = 0;
		// Starting at 1 rather than 0 makes the first pipe arrive after about one second instead
		// of two.
		tmpPipe = 1f;
		tmpCoin = 0;
		tmpBubble = 0;
		PlayerSet();
		Bonus();
	}
	
	void Update () {
		// Input runs before the state checks, so a click that changes Static.Pause takes effect in
		// this same frame.
		GetKey();
		if(Static.Pause==0){
			Flappy();
			PlayerScale();
			if(Time.time - timePrev > 1f)
			{
			    timePrev = Time.time;
			}
			// Each pipe also advances the coin and bubble counters. Example: the 20th pipe brings
			// tmpBubble to 20, so a bubble spawns in the same frame.
			if(tmpPipe >= 2){
				tmpPipe = 0;
				tmpCoin++;
				tmpBubble++;
				ponce = 1;
				SpawnPipe();
			}
			if(tmpCoin >= 50){
				tmpCoin = 0;
				sonce = 1;
				SpawnStarCoin();
			}
			// The pipe timer only advances in the else branch, so it pauses for the one frame in
			// which a bubble spawns.
			if(tmpBubble >= 20){
				tmpBubble = 0;
				bonce = 1;
				SpawnBubble();
			}else{
				tmpPipe += 1 * Time.deltaTime;
			}
		}
		// In the ready state the background keeps scrolling and the larger scale and bounce
		// animation stay on, but the player is not moved.
		if(Static.Pause==3){
			x += Time.deltaTime*0.02f;
	        BackGround.gameObject.renderer.material.mainTextureOffset = new Vector2( x , 0 ) ;
			PlayerScale ();
		}
		// While More is 1, state 4 swaps MG out and keeps MF active; leaving state 4 clears More
		// and puts both objects back as they were.
		if(Static.More==1){
			if(Static.Pause==4){
				MG.gameObject.SetActiveRecursively(false);
				MF.gameObject.SetActiveRecursively(true);
				// MF keeps translating along its local back axis at 10 units per second for as
				// long as its world z stays below -18.1.
				if(MF.gameObject.transform.position.z<-18.1f){
					MF.gameObject.transform.Translate(Vector3.back * 10 * Time.smoothDeltaTime);
				}
			}else{
				// The reset happens on the first frame after the state leaves 4, and MF is snapped
				// back to (0, -6, -23).
				Static.More = 0;
				MG.gameObject.SetActiveRecursively(true);
				MF.gameObject.SetActiveRecursively(true);
				MF.gameObject.transform.position = new Vector3(0,-6,-23);
			}
		}
	}
	
	/// <summary>
	/// Moves PlayerParent by the current phase at a frame-rate independent speed and tilts Player a
	/// little each frame. It then uses z against Limit and the bounds 3 and -21 to switch phases
	/// and clamp the position.
	/// </summary>
	void Flappy(){
		if(Flapp==0){
			PlayerParent.gameObject.transform.Translate(Vector3.back * 16 * Time.smoothDeltaTime);
			Player.gameObject.transform.Rotate(new Vector3(0,1.6f,0));
		}
		if(Flapp==1){
			PlayerParent.gameObject.transform.Translate(Vector3.forward * 10 * Time.smoothDeltaTime);
			Player.gameObject.transform.Rotate(new Vector3(0,-2,0));
		}
		if(Flapp==2){
			PlayerParent.gameObject.transform.Translate(Vector3.back * 8 * Time.smoothDeltaTime);
			Player.gameObject.transform.Rotate(new Vector3(0,1,0));
		}
		// Once z is more than 1.9 above the jump start, the rise ends and the slower phase 2
		// begins. Example: Resume sets z to -9, so phase 2 starts when z passes -7.1.
		if(PlayerParent.gameObject.transform.position.z-1.9f>Limit){
			Player.gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);
			Flapp=2;
		}
		// Reaching or passing the start height returns to phase 0.
		if(PlayerParent.gameObject.transform.position.z<=Limit){
			Flapp=0;
		}
		// z is kept within -21 to 3; hitting the upper bound also forces phase 0.
		if(PlayerParent.gameObject.transform.position.z>3){
			Flapp=0;
			PlayerParent.gameObject.transform.position = new Vector3(PlayerParent.gameObject.transform.position.x,PlayerParent.gameObject.transform.position.y,3);
		}
		if(PlayerParent.gameObject.transform.position.z<-21){
			PlayerParent.gameObject.transform.position = new Vector3(PlayerParent.gameObject.transform.position.x,PlayerParent.gameObject.transform.position.y,-21);
		}
		// Shares x with the ready-state scroll in Update, so the background continues from where
		// it was.
		x += Time.deltaTime*0.02f;
        BackGround.gameObject.renderer.material.mainTextureOffset = new Vector2( x , 0 ) ;
	}
	
	/// <summary>
	/// Spawns PipePack at x 10 with its z offset picked at random from 11 fixed values between 4.6
	/// and -4.6.
	/// </summary>
	void SpawnPipe(){
		if(ponce==1){
			ponce=0;
			// Unity's integer Random.Range excludes the upper bound, so N is 1 to 11 and one
			// branch always matches.
			int N = Random.Range(1, 12);
			if(N==1){
				Instantiate(PipePack, new Vector3(10, 0, 4.6f), Quaternion.Euler(0, 0, 0));
			}
			if(N==2){
				Instantiate(PipePack, new Vector3(10, 0, 4), Quaternion.Euler(0, 0, 0));
			}
			if(N==3){
				Instantiate(PipePack, new Vector3(10, 0, 3), Quaternion.Euler(0, 0, 0));
			}
			if(N==4){
				Instantiate(PipePack, new Vector3(10, 0, 2), Quaternion.Euler(0, 0, 0));
			}
			if(N==5){
				Instantiate(PipePack, new Vector3(10, 0, 1), Quaternion.Euler(0, 0, 0));
			}
			if(N==6){
				Instantiate(PipePack, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 0));
			}
			if(N==7){
				Instantiate(PipePack, new Vector3(10, 0, -1), Quaternion.Euler(0, 0, 0));
			}
			if(N==8){
				Instantiate(PipePack, new Vector3(10, 0, -2), Quaternion.Euler(0, 0, 0));
			}
			if(N==9){
				Instantiate(PipePack, new Vector3(10, 0, -3), Quaternion.Euler(0, 0, 0));
			}
			if(N==10){
				Instantiate(PipePack, new Vector3(10, 0, -4), Quaternion.Euler(0, 0, 0));
			}
			if(N==11){
				Instantiate(PipePack, new Vector3(10, 0, -4.6f), Quaternion.Euler(0, 0, 0));
			}
		}
	}

	/// <summary>
	/// Spawns a bubble at x 72.4, much farther out than the regular 16.4 spawn point; Start and the
	/// game-over Resume call it for each new round.
	/// </summary>
	void Bonus(){
		Instantiate(BubbleItem, new Vector3(72.4f, 0, 0), Quaternion.Euler(0, 0, 0));
	}

	void SpawnStarCoin(){
		if(sonce==1){
			sonce=0;
			Instantiate(StarCoinPack, new Vector3(16.4f, 0, 0), Quaternion.Euler(0, 0, 0));
		}
	}

	void SpawnBubble(){
		if(bonce==1){
			bonce=0;
			Instantiate(BubbleItem, new Vector3(16.4f, 0, 0), Quaternion.Euler(0, 0, 0));
		}
	}
	
	/// <summary>
	/// Escape pauses play or closes character select. A left click on any ButtonId collider under
	/// the mouse runs that button's action, whatever the current state.
	/// </summary>
	void GetKey (){
		// The two checks cannot both fire on one press: setting Pause to 1 does not match 5.
		if (Input.GetKeyDown("escape")) {
			if(Static.Pause==0){
				Time.timeScale = 0f;
				SoundManager.S2 = 1;
				Static.Pause = 1;
				BtnPack.gameObject.SetActiveRecursively(true);
			}
			// Escape returns from character select (5) to the title (2), the same as the ChangeOK
			// button.
			if(Static.Pause==5){
				Static.Pause = 2;
				SoundManager.S1 = 1;
				CCPack.gameObject.SetActiveRecursively(false);
			}
		}
		// The ray is cast every frame, so Button follows the hover target even without a click.
		Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			if(hit.collider.gameObject.GetComponent<ButtonId>()){
				Button = hit.collider.gameObject.GetComponent<ButtonId>();
				if(Input.GetMouseButtonDown(0)){
					if(Button.id=="Exit"){
						SoundManager.S2 = 1;
						Application.Quit();
					}
					// Sets the jump phase and Limit now, but Update does not call Flappy until a
					// Flapp tap moves the state from 3 to 0.
					if(Button.id=="Start"){
						Static.Pause=3;
						SoundManager.S1 = 1;
						TitlePack.gameObject.SetActiveRecursively(false);
						Flapp=1;
						Limit = PlayerParent.gameObject.transform.position.z;
						Player.gameObject.transform.rotation = Quaternion.Euler(0,180,0);
					}
					// Opens character select; ChangeOK or Escape closes it again.
					if(Button.id=="Change"){
						Static.Pause=5;
						SoundManager.S1 = 1;
						CCPack.gameObject.SetActiveRecursively(true);
					}
					if(Button.id=="ChangeOK"){
						Static.Pause=2;
						SoundManager.S1 = 1;
						CCPack.gameObject.SetActiveRecursively(false);
					}
					if(Button.id=="Info"){
						SoundManager.S1 = 1;
						Static.Pause=6;
						Info.gameObject.SetActiveRecursively(true);
					}
					if(Button.id=="InfoX"){
						SoundManager.S2 = 1;
						Static.Pause=2;
						Info.gameObject.SetActiveRecursively(false);
					}
					// Opens an external store page through Application.OpenURL; the game state is
					// unchanged.
					if(Button.id=="Review"){
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.FlappyCat");
					}
					if(Button.id=="MoreFlappy"){
						Application.OpenURL("https://play.google.com/store/search?q=samplestudio%20flappy%20south");
					}
					if(Button.id=="MoreGames"){
						Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
					}
					// Each character button applies only when its unlock condition holds. Players
					// 1 to 8 check Static.BestCount against 0, 10, 20, 40, 80, 120, 180 and 240;
					// players 9 to 12 check Static.StarCoin against 10, 60, 120 and 240. OnGUI
					// repeats these thresholds, so the two lists must be changed together.
					if(Button.id=="Player1"){
						if(Static.BestCount>=0){
							Static.PlayerSet=1;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player2"){
						if(Static.BestCount>=10){
							Static.PlayerSet=2;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player3"){
						if(Static.BestCount>=20){
							Static.PlayerSet=3;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player4"){
						if(Static.BestCount>=40){
							Static.PlayerSet=4;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player5"){
						if(Static.BestCount>=80){
							Static.PlayerSet=5;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player6"){
						if(Static.BestCount>=120){
							Static.PlayerSet=6;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player7"){
						if(Static.BestCount>=180){
							Static.PlayerSet=7;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player8"){
						if(Static.BestCount>=240){
							Static.PlayerSet=8;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player9"){
						if(Static.StarCoin>=10){
							Static.PlayerSet=9;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player10"){
						if(Static.StarCoin>=60){
							Static.PlayerSet=10;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player11"){
						if(Static.StarCoin>=120){
							Static.PlayerSet=11;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					if(Button.id=="Player12"){
						if(Static.StarCoin>=240){
							Static.PlayerSet=12;
							SoundManager.S1 = 1;
							PlayerSet();
						}
					}
					// Reloads the whole scene, so every field here starts over from Start.
					if(Button.id=="Menu"){
						Application.LoadLevel("GameScene");
					}
					// Resume clears the pause from Escape (1) or from game over (4). Only from
					// game over does it also reset the round first.
					if(Button.id=="Resume"){
						// Sets the static Delete flags on Pipe and ItemPack and zeroes the score
						// and counters. It then puts the player back at (-2, -7.2, -9) in a rising
						// phase, picks a new background and places the lead bubble.
						if(Static.Pause==4){
							Pipe.Delete =1;
							ItemPack.Delete = 1;
							Static.Count = 0;
							x = 0;
							tmpPipe=1f;
							tmpCoin=0;
							tmpBubble=0;
							PlayerParent.gameObject.transform.position = new Vector3(-2,-7.2f,-9);
							Flapp=1;
							Limit = PlayerParent.gameObject.transform.position.z;
							Player.gameObject.transform.rotation = Quaternion.Euler(0,180,0);
							StageRandomSet();
							Bonus();
						}
						// Time scale is restored in every case, since Escape set it to 0.
						Time.timeScale = 1f;
						SoundManager.S3 = 1;
						Static.Pause = 0;
						BtnPack.gameObject.SetActiveRecursively(false);
					}
					// The state 0 check comes before the state 3 check, so the tap that leaves the
					// ready state starts play without also starting a new jump.
					if(Button.id=="Flapp"){
						if(Static.Pause==0){
							Flapp=1;
							Limit = PlayerParent.gameObject.transform.position.z;
							SoundManager.S3 = 1;
							Player.gameObject.transform.rotation = Quaternion.Euler(0,180,0);
						}
						if(Static.Pause==3){
							SoundManager.S3 = 1;
							Static.Pause = 0;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Applies the texture for Static.PlayerSet 1 to 12 and then calls PSave; any other value
	/// leaves the texture as it is and saves nothing.
	/// </summary>
	void PlayerSet(){
		if(Static.PlayerSet==1){
			Player.renderer.material.mainTexture = Player1;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==2){
			Player.renderer.material.mainTexture = Player2;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==3){
			Player.renderer.material.mainTexture = Player3;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==4){
			Player.renderer.material.mainTexture = Player4;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==5){
			Player.renderer.material.mainTexture = Player5;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==6){
			Player.renderer.material.mainTexture = Player6;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==7){
			Player.renderer.material.mainTexture = Player7;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==8){
			Player.renderer.material.mainTexture = Player8;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==9){
			Player.renderer.material.mainTexture = Player9;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==10){
			Player.renderer.material.mainTexture = Player10;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==11){
			Player.renderer.material.mainTexture = Player11;
			_StaticManager.GetComponent<Static>().PSave();
		}
		if(Static.PlayerSet==12){
			Player.renderer.material.mainTexture = Player12;
			_StaticManager.GetComponent<Static>().PSave();
		}
	}

	/// <summary>
	/// Large scale with the bounce animation on the title and ready screens, normal scale
	/// otherwise. Update calls this only in states 0 and 3, so state 2 keeps whatever was last
	/// applied.
	/// </summary>
	void PlayerScale(){
		if(Static.Pause==2 || Static.Pause==3){
			PlayerParent.transform.localScale = new Vector3(3,1,3);
			Player.animation.Play("BounceCat");
		}else{
			PlayerParent.transform.localScale = new Vector3(2,1,2);
			Player.animation.Stop("BounceCat");
		}
	}
	
	/// <summary>
	/// Random.Range(1, 7) gives 1 to 6, one per background texture.
	/// </summary>
	void StageRandomSet(){
		int N = Random.Range(1, 7);
		if(N==1){
			BackGround.renderer.material.mainTexture = Back1;
		}
		if(N==2){
			BackGround.renderer.material.mainTexture = Back2;
		}
		if(N==3){
			BackGround.renderer.material.mainTexture = Back3;
		}
		if(N==4){
			BackGround.renderer.material.mainTexture = Back4;
		}
		if(N==5){
			BackGround.renderer.material.mainTexture = Back5;
		}
		if(N==6){
			BackGround.renderer.material.mainTexture = Back6;
		}
	}
	
	/// <summary>
	/// Each label is drawn twice: first offset by one or two pixels in a darker colour as a shadow,
	/// then in its main colour on top.
	/// </summary>
	void OnGUI(){
		// The score and best score show during play, pause and game over.
		if(Static.Pause==0 || Static.Pause==1 || Static.Pause==4){
			GUI.skin = gui160Center;
			GUI.contentColor = Color.black;
			GUI.Label(new Rect(42, 82, 400, 200), "" + Static.Count);
			GUI.contentColor = Color.white;
			GUI.Label(new Rect(40, 80, 400, 200), "" + Static.Count);

			GUI.skin = gui40Center;
			GUI.contentColor = Color.grey;
			GUI.Label(new Rect(202, 67, 400, 200), "Best: " + Static.BestCount);
			GUI.contentColor = Color.white;
			GUI.Label(new Rect(200, 65, 400, 200), "Best: " + Static.BestCount);
		}
		if(Static.Pause==2){
			GUI.skin = gui40Center;
			GUI.contentColor = Color.grey;
			GUI.Label(new Rect(142, 422, 200, 100), "Best: " + Static.BestCount);
			GUI.contentColor = Color.white;
			GUI.Label(new Rect(140, 420, 200, 100), "Best: " + Static.BestCount);
		}
		if(Static.Pause==3){
			GUI.skin = gui60Center;
			GUI.contentColor = Color.grey;
			GUI.Label(new Rect(42, 432, 400, 200), "Tap to Jump");
			GUI.contentColor = Color.white;
			GUI.Label(new Rect(40, 430, 400, 200), "Tap to Jump");

		}
		if(Static.Pause==5){
			GUI.skin = gui60Center;
			GUI.contentColor = Color.grey;
			GUI.Label(new Rect(42, 102, 400, 200), "Player Change");
			GUI.contentColor = Color.white;
			GUI.Label(new Rect(40, 100, 400, 200), "Player Change");

			GUI.skin = gui40Center;
			GUI.contentColor = Color.grey;
			GUI.Label(new Rect(42, 552, 200, 100), "Best: " + Static.BestCount);
			GUI.contentColor = Color.white;
			GUI.Label(new Rect(40, 550, 200, 100), "Best: " + Static.BestCount);

			GUI.contentColor = Color.grey;
			GUI.Label(new Rect(242, 552, 200, 100), "Star: " + Static.StarCoin);
			GUI.contentColor = Color.white;
			GUI.Label(new Rect(240, 550, 200, 100), "Star: " + Static.StarCoin);

			GUI.skin = gui24Center;
			// Unlock grid: each slot shows the character name once its threshold is met and the
			// requirement text otherwise. The selected character's name is drawn in magenta.
			if(Static.BestCount >= 0){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(41, 271, 100, 100), "FlappyCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==1){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(40, 270, 100, 100), "FlappyCat");
			}
			if(Static.BestCount >= 10){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(141, 271, 100, 100), "ZombieCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==2){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(140, 270, 100, 100), "ZombieCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(141, 271, 100, 100), "10 Point");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(140, 270, 100, 100), "10 Point");
			}
			if(Static.BestCount >= 20){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(241, 271, 100, 100), "FranCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==3){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(240, 270, 100, 100), "FranCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(241, 271, 100, 100), "20 Point");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(240, 270, 100, 100), "20 Point");
			}
			if(Static.BestCount >= 40){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(341, 271, 100, 100), "WitchCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==4){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(340, 270, 100, 100), "WitchCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(341, 271, 100, 100), "40 Point");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(340, 270, 100, 100), "40 Point");
			}
			if(Static.BestCount >= 80){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(41, 391, 100, 100), "ThorCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==5){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(40, 390, 100, 100), "ThorCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(41, 391, 100, 100), "80 Point");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(40, 390, 100, 100), "80 Point");
			}
			if(Static.BestCount >= 120){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(141, 391, 100, 100), "Wolverine");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==6){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(140, 390, 100, 100), "Wolverine");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(141, 391, 100, 100), "120 Point");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(140, 390, 100, 100), "120 Point");
			}
			if(Static.BestCount >= 180){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(241, 391, 100, 100), "SkiCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==7){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(240, 390, 100, 100), "SkiCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(241, 391, 100, 100), "180 Point");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(240, 390, 100, 100), "180 Point");
			}
			if(Static.BestCount >= 240){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(341, 391, 100, 100), "PriestCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==8){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(340, 390, 100, 100), "PriestCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(341, 391, 100, 100), "240 Point");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(340, 390, 100, 100), "240 Point");
			}
			// The last row uses the star coin total instead of the best score.
			if(Static.StarCoin >= 10){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(41, 511, 100, 100), "SantaCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==9){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(40, 510, 100, 100), "SantaCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(41, 511, 100, 100), "10 Star");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(40, 510, 100, 100), "10 Star");
			}
			if(Static.StarCoin >= 60){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(141, 511, 100, 100), "RudolphCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==10){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(140, 510, 100, 100), "RudolphCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(141, 511, 100, 100), "60 Star");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(140, 510, 100, 100), "60 Star");
			}
			if(Static.StarCoin >= 120){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(241, 511, 100, 100), "NinjaCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==11){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(240, 510, 100, 100), "NinjaCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(241, 511, 100, 100), "120 Star");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(240, 510, 100, 100), "120 Star");
			}
			if(Static.StarCoin >= 240){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(341, 511, 100, 100), "QuarterCat");
				GUI.contentColor = Color.white;
				if(Static.PlayerSet==12){
					GUI.contentColor = Color.magenta;
				}
				GUI.Label(new Rect(340, 510, 100, 100), "QuarterCat");
			}else{
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect(341, 511, 100, 100), "240 Star");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(340, 510, 100, 100), "240 Star");
			}
		}
		// Game over is drawn over the score from the first block, since state 4 matches both.
		if(Static.Pause==4){
			GUI.skin = gui60Center;
			GUI.contentColor = Color.black;
			GUI.Label(new Rect(42, 262, 400, 200), "Game Over");
			GUI.contentColor = Color.magenta;
			GUI.Label(new Rect(40, 260, 400, 200), "Game Over");
			// Turns the button pack on from inside OnGUI, so it is re-enabled on every GUI pass
			// while the state is 4.
			BtnPack.gameObject.SetActiveRecursively(true);
		}
	}
	
	void Bounce2JumpScript(){
		if(Flapp==0 || Flapp==2){
			PlayerParent.gameObject.transform.Translate(Vector3.forward * 12 * Time.smoothDeltaTime);
			Player.gameObject.transform.Rotate(new Vector3(0,-1,0));
		}
		if(Flapp==1){
			PlayerParent.gameObject.transform.Translate(Vector3.back * 22 * Time.smoothDeltaTime);
			Player.gameObject.transform.Rotate(new Vector3(0,2,0));
		}
		if(PlayerParent.gameObject.transform.position.z-5>Limit){
			Flapp=2;
			Player.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
		}
		if(Flapp==2){
			if(PlayerParent.gameObject.transform.position.z-4<Limit){
				Flapp=0;
			}
		}
		if(PlayerParent.gameObject.transform.position.z>0){
			Flapp=0;
			PlayerParent.gameObject.transform.position = new Vector3(PlayerParent.gameObject.transform.position.x,PlayerParent.gameObject.transform.position.y,0);
		}
		x += Time.deltaTime*0.1f;
        BackGround.gameObject.renderer.material.mainTextureOffset = new Vector2( x , 0 ) ;

	}
}
