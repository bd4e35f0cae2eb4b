/*
 * Runs one round of the orb game: a start screen with a looping help slideshow, a short intro
 * animation on the first click, an in-game HUD with health, score and multiplier, and a score
 * screen showing the saved high score. Update rescales every layout value from a 1920×1080
 * reference each frame and moves the shared flags (SPanel, Introplaying, GameStarted, GameOver,
 * Pause, QuitMenu) from phase to phase. OnGUI reads those flags to decide what to draw. PlayAnim
 * and PlayEndAnim change phase after their frame animations and start or stop the spawner found on
 * the MainCamera-tagged object. Other components call the public Plus, Minus and SetMultiplier
 * methods to change Score and Multiplier.
 */
using UnityEngine;
using System.Collections;

public class GameControl : MonoBehaviour {
    /// <summary>
    /// Remaining health. PlayAnim resets it to 800, and OnGUI draws the health bar Health pixels
    /// wide at 1920 width, so a full bar is about 533 pixels wide on a 1280 pixel screen.
    /// </summary>
    public float Health = 800;
    /// <summary>
    /// Factor applied to score gains while MultiplierCooldown is above 0 and to every score loss.
    /// Above 2 it also brings up the cooldown bar.
    /// </summary>
    public float Multiplier = 1;
    /// <summary>
    /// Seconds left on the current multiplier. Update counts it down by Time.deltaTime only while
    /// GameStarted, and each SetMultiplier method resets it to 4.
    /// </summary>
    public float MultiplierCooldown = 400;
    private float framesPerSecond = 1f;
    private float BlinkRate = 0.5f;
	
	/// <summary>
	/// Shown only while the pause or quit dialog is open, and hidden at Start and when either
	/// dialog is dismissed.
	/// </summary>
	public GameObject FaceBookLink;
	
	/// <summary>
	/// Best score. Start loads it from PreviewLabs.PlayerPrefs, and it is written back only when a
	/// finished round beats it.
	/// </summary>
	public float PlayerHighScore;
	
	public string PlayerName;
	
	public float Score;
	
	public Font scoreGamefont;

	public Material scoreINGAME;
	
	public GameObject ScoreScreenScoreHolder;
	public GUIText ScoreScreenScore;
	
	public float Bombvalue;
	public float Healvalue;
	
	/// <summary>
	/// Reassigned every Update from the MainCamera-tagged object, so any inspector value is
	/// replaced on the first frame.
	/// </summary>
	public SpawnerControl SpawnScript;
	
	public OrbMorpher OrbMorphControl;
	
	public Texture2D MultiplierTexture;
	public Texture2D Multiplier1;
	public Texture2D Multiplier2;
	public Texture2D Multiplier3;
	public Texture2D Multiplier4;
	public Texture2D Multiplier5;
	
	public float MultiplierFeedBackXpos;
	public float MultiplierFeedBackYpos;
	public float MultiplierFeedBackXsize;
	public float MultiplierFeedBackYsize;
	
	public float Panelsizex;
	public float Panelsizey;
	public float Panelpositionx;
	public float Panelpositiony;
	
	private float panelsizex;
	private float panelsizey;
	private float panelpositionx;
	private float panelpositiony;
    public DamageTaker HealthControl;
	private Vector2 scale = new Vector2(1, 1);
	private Vector2 pos = new Vector2(20, 40);
	private Vector2 size = new Vector2(60, 20);
    private float guiRatioy;
	private float guiRatiox;
	private float sWidth;
	private float sHeigth;
	
	private Vector3 GUIsF;
	
	public float xdistance;
	private float xspace;
	
	private int xdistancefact ;
	private int ydistancefact ;
	
	private float buttonxsize;
	private float buttonysize;
	
	private float xvalue;
	private float yvalue;
	
	
	public Texture2D menuPanel;
	public Texture2D SelectionPanel;
	public Texture2D Panel;
	public Texture2D shooting_Panel;
	public Texture2D ScoreDisplayTEX;
	public Texture2D OKTex;
	public Texture2D CANCELTex;
	
	public bool MPanel;
	/// <summary>
	/// True while the start screen waits for a click. PlayAnim clears it at once, so further clicks
	/// during the intro cannot start a second intro.
	/// </summary>
	public bool SPanel;
	public bool NormalPanel;
	public bool SHOOT_Panel;
	public bool StartRange;
	public bool RangeReady;
	public bool ScoreDisplay;
	
	/// <summary>
	/// True from the end of the intro until health reaches 0. It gates the in-game branch of Update
	/// and the HUD in OnGUI.
	/// </summary>
	public bool GameStarted;
	public bool MenuDisplay;
	
	public bool paused;
	
	
	private bool SelectionDone;
	
	public bool Menu;
	
	
	public float Xpositionscore;
	public float Ypositionscore;
	public float Xsizescore;
	public float Ysizescore;
	
	private float XpositionscoreDisplay;
	private float YpositionscoreDisplay;
	private float XsizescoreDisplay;
	private float YsizescoreDisplay;
	
	private float Xpositiontime;
	private float Ypositiontime;
	
	private float XpositionOK;
	private float YpositionOK;
	private float XsizeOK;
	private float YsizeOK;
	
	private float XpositionCANCEL;
	private float YpositionCANCEL;
	private float XsizeCANCEL;
	private float YsizeCANCEL;
	
	private float xpositionscore;
	private float ypositionscore;
	private float xsizescore;
	private float ysizescore;
	
	private float xpositionscoreDisplay;
	private float ypositionscoreDisplay;
	private float xsizescoreDisplay;
	private float ysizescoreDisplay;
	
	private float xpositiontime;
	private float ypositiontime;
	
	private float xpositionOK;
	private float ypositionOK;
	private float xsizeOK;
	private float ysizeOK;
	
	private float xpositionCANCEL;
	private float ypositionCANCEL;
	private float xsizeCANCEL;
	private float ysizeCANCEL;
		
	private float guiRatio;
	
	private float halfwidth;
	private float halfheigth;
	
	/// <summary>
	/// Scales the dialog button size once, by the width ratio for both axes. Update never rescales
	/// ButtonXSize and ButtonYSize, so a later resolution change leaves them at this value; running
	/// this again would scale them a second time.
	/// </summary>
	void Awake(){
		sWidth = Screen.width ;
		halfwidth = Screen.width/2 - 10;
		halfheigth = Screen.height /4;
		// sWidth is a float, so this is a real division: a 1280 pixel wide screen gives about
		// 0.667.
		guiRatio = sWidth/1920;
		
		GUIsF = new Vector3 (guiRatio,guiRatio,1);
		
		ButtonXSize = ButtonXSize * GUIsF.x;
		ButtonYSize = ButtonYSize * GUIsF.y;
	}

	public GUISkin guiSkin;
	
	public GUISkin ScoreSkin;
	private int waitTime;
	
	private Texture2D View;
	private Texture2D Shoot;
	private Texture2D Select;
	
	public float xsize;
	public float ysize;
	
	
	public GameObject menucam;
	

	public bool pauseEnabled;


	private Texture2D icon1;
	
	private Texture2D icon2;
	
	private Texture2D icon3;
	
	private Texture2D icon4;
	
	private Texture2D buttonanimation;

	
	private Texture2D Drei;
	private Texture2D Zwei;
	private Texture2D Eins;
	private Texture2D GO;
		private Texture2D GNDAPP;


	
	private bool Pressed;
	
	private float nextBlink;
	
	public float Xcountdown;
	public float Ycountdown;
	
	public float Xsizecountdown;
	public float Ysizecountdown;
	
	private float xcountdown;
	private float ycountdown;
	
	private float xsizecountdown;
	private float ysizecountdown;
	
	private int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	
	public float sheight ;
	
	public GameObject uiCamera;
	
	private float scaleMulti;
	
	
	public GameObject GAMEMANAGER;
	
	public Texture2D StartButton;
	public float startXposition;
	public float startYposition;
	public float startXSize;
	public float startYSize;
	
	
	private float StartXposition;
	private float StartYposition;
	private float StartXSize;
	private float StartYSize;
	
	public Texture2D HelpButton;
	public float helpXposition;
	public float helpYposition;
	public float helpXSize;
	public float helpYSize;
	
	private float HelpXposition;
	private float HelpYposition;
	private float HelpXSize;
	private float HelpYSize;
	
	
	
	public bool Introplaying;
	
	public Texture2D opening1;
	public Texture2D opening2;
	public Texture2D opening3;
	public Texture2D opening4;
	public Texture2D opening5;
	
	public Texture2D Timeranimation;
	
	public Texture2D ScoreGrafix;
	public float XposScoreGrafix;
	public float YposScoreGrafix;
	public float XsizeScoreGrafix;
	public float YsizeScoreGrafix;
	
	private float xposScoreGrafix;
	private float yposScoreGrafix;
	private float xsizeScoreGrafix;
	private float ysizeScoreGrafix;
	
	
	public float xposition;
	public float yposition;
	
	public float HealthpositionX;
	public float HealthpositionY;
	public float HealthSizeX;
	public float HealthSizeY;
	
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	public Texture2D progressBarDamage;
	
	public float CoolDownpositionX;
	public float CoolDownpositionY;
	public float CoolDownSizeX;
	public float CoolDownSizeY;
	
	public Texture2D CoolDownBarEmpty;
	public Texture2D CoolDownBarFull;
	
	/// <summary>
	/// Set only at the end of PlayEndAnim. It keeps the death check from running twice and switches
	/// OnGUI to the score screen.
	/// </summary>
	public bool GameOver;
	
	public GameObject[] Orb;
	public bool ScoreShow;

	public AudioClip GameSound;
	
	public AudioSource SaberSFX;
	
	public AudioClip SaberOnSound;
	public AudioClip SaberOffSound;

	public float HelpPlayTime;
	
	public Texture2D HelpGraph;
	public Texture2D HelpGraph1;
	public Texture2D HelpGraph2;
	public Texture2D HelpGraph3;
	public Texture2D HelpGraph4;
	public Texture2D HelpGraph5;
	public Texture2D HelpGraph6;
	public Texture2D HelpGraph7;
	
	public Texture2D HighSCORE;
	public float yposHighSCORE;
	public float ySizeHighSCORE;
	
	public Texture2D ScoreBackgroundGraph;
	
	public float helpGraphXposition;
	public float helpGraphYposition;
	public float helpGraphXSize;
	public float helpGraphYSize;
	
	private float HelpGraphXposition;
	private float HelpGraphYposition;
	private float HelpGraphXSize;
	private float HelpGraphYSize;
	
	public bool ShowHelp;
	
	public float pauseBtnXposition;
	public float pauseBtnYposition;
	public float pauseBtnXSize;
	public float pauseBtnYSize;
	
	private float PauseBtnXposition;
	private float PauseBtnYposition;
	private float PauseBtnXSize;
	private float PauseBtnYSize;
	
	public Texture2D PauseBtnGraph;
	
	/// <summary>
	/// Toggled by the in-game pause button. While GameStarted, Update turns it into Time.timeScale
	/// 0 or 1 every frame.
	/// </summary>
	public bool Pause;
	
	/// <summary>
	/// Set by Escape. It takes priority over the other screens in OnGUI and blocks the start click
	/// in Update.
	/// </summary>
	public bool QuitMenu;
	
	
	private float QuitMenuBackgroundpositionX;
	public float quitMenuBackgroundpositionX;
	
	private float QuitMenuBackgroundpositionY;
	public float quitMenuBackgroundpositionY;
	
	private float QuitMenuBackgroundSizeX;
	public float quitMenuBackgroundSizeX;
	
	private float QuitMenuBackgroundSizeY;
	public float quitMenuBackgroundSizeY;
	
	
	private float YesXposition;
	public float yesXposition;
	
	private float YesYposition;
	public float yesYposition;
	
	private float NoXposition;
	public float noXposition;
	
	private float NoYposition;
	public float noYposition;
	
	public Texture2D YesButton;
	public Texture2D NoButton;
	
	public Texture2D QuitMenuBackground;
	
	public Texture2D TryAgainBackground;
	
	
	/// <summary>
	/// Button dimensions authored for 1920 width. Awake scales them in place, and from then on they
	/// are used directly as pixel sizes.
	/// </summary>
	public float ButtonXSize;
	public float ButtonYSize;
	
	
	//Score screen settings
	public float xpositionscoreScreen;
	public float ypositionscoreScreen;
	public float xsizescoreScreen;
	public float ysizescoreScreen;
	
	public float xpositionHighscoreScreen;
	public float ypositionHighscoreScreen;
	public float xsizeHighscoreScreen;
	public float ysizeHighscoreScreen;
	
	
	//play animation
	public bool Gamed;
	
	/// <summary>
	/// Pixel width of the cooldown bar. It is refreshed only while Multiplier is above 2 and
	/// otherwise keeps its last value.
	/// </summary>
	private float cooldownbar;
	
	public bool newHIGHScore;
	public Texture2D newHIGHScoreGraf;
	public float newHIGHScoreXpos;
	public float newHIGHScoreYpos;
	public float newHIGHScoreXsize;
	public float newHIGHScoreYsize;
	
	public float ypositionStartHighscoreScreen;
	

	void Start()  {
		FaceBookLink. SetActiveRecursively (false);
		
		//panels
		SPanel = true;
		
		GameStarted = false;
		GameOver = false;
		
		
		audio.loop = false;
		
		// Set before PlayHelp starts, because the coroutine only runs a cycle while this is true.
		ShowHelp = true;
		
		StartCoroutine (PlayHelp());
		
		// Loaded once per scene load; OnGUI shows it on the start screen and the score screen.
		PlayerHighScore = PreviewLabs.PlayerPrefs.GetFloat("PlayerHighScore");
		
		MultiplierTexture = Multiplier1;
		
	}

    /// <summary>
    /// Recomputes every scaled position from the current screen size each frame, so a window resize
    /// takes effect at once. It then advances the game phase.
    /// </summary>
    void Update()  {
		
		buttonanimation = icon1;
		Timeranimation = Drei;
		
		sWidth = Screen.width ;
		halfwidth = Screen.width/2 - 10;
		halfheigth = Screen.height /4;
		guiRatio = sWidth/1920;
		
		sHeigth = Screen.height ;
		
		// GUIsF.x scales by the width ratio and GUIsF.y by the height ratio; the two differ only
		// when the aspect ratio is not 16:9.
		guiRatiox = sWidth/1920;
		guiRatioy = sHeigth/1080;
		
		GUIsF = new Vector3 (guiRatiox,guiRatioy,1);
		
		GAMEMANAGER = GameObject.FindGameObjectWithTag("MainCamera");
		
		SpawnScript = GAMEMANAGER.GetComponent<SpawnerControl>();
		
		
		xposition = (sWidth/12) ;
		
		// Sizes the GUITexture to the whole screen, centred on the object's position, so whichever
		// panel texture is assigned below fills the view.
		guiTexture.pixelInset  = new Rect(-Screen.width / 2,-Screen.height / 2,Screen.width,Screen.height);
		
		// Each inspector value is authored for 1920×1080 and multiplied by GUIsF. For example,
		// Xpositionscore 100 on a 1280×720 screen becomes about 66.7 pixels.
		xpositionscore = Xpositionscore * GUIsF.x;
		ypositionscore = Ypositionscore * GUIsF.y;
		xsizescore = Xsizescore * GUIsF.x;
		ysizescore = Ysizescore * GUIsF.y;
		
		xpositionscoreDisplay = XpositionscoreDisplay * GUIsF.x;
		ypositionscoreDisplay = YpositionscoreDisplay * GUIsF.y;
		xsizescoreDisplay = XsizescoreDisplay * GUIsF.x;
		ysizescoreDisplay = XsizescoreDisplay * GUIsF.y;
		
		xpositiontime = Xpositiontime * GUIsF.x;
		ypositiontime = Ypositiontime * GUIsF.y;
		
		xpositionOK = XpositionOK * GUIsF.x;
		ypositionOK = YpositionOK * GUIsF.y;
		xsizeOK = XsizeOK * GUIsF.x;
		ysizeOK = XsizeOK * GUIsF.y;
		
		xpositionCANCEL = XpositionCANCEL * GUIsF.x;
		ypositionCANCEL = YpositionCANCEL * GUIsF.y;
		xsizeCANCEL = XsizeCANCEL * GUIsF.x;
		ysizeCANCEL = XsizeCANCEL * GUIsF.y;
		
		xcountdown = Xcountdown * GUIsF.x;
		ycountdown = Ycountdown * GUIsF.y;
		
		xsizecountdown = Xsizecountdown * GUIsF.x;
		ysizecountdown = Ysizecountdown * GUIsF.y;
		
		
		StartXposition = startXposition * GUIsF.x;
		StartYposition = startYposition * GUIsF.y;
		StartXSize = startXSize * GUIsF.x;
		StartYSize = startYSize * GUIsF.y;
		
		HelpXposition = helpXposition * GUIsF.x;
		HelpYposition = helpYposition * GUIsF.y;
		HelpXSize = helpXSize * GUIsF.x;
		HelpYSize = helpYSize * GUIsF.x;
		
		HelpGraphXposition = helpGraphXposition * GUIsF.x;
		HelpGraphYposition = helpGraphYposition * GUIsF.y;
		HelpGraphXSize = helpGraphXSize * GUIsF.x;
		HelpGraphYSize = helpGraphYSize * GUIsF.y;
		
		PauseBtnXposition = pauseBtnXposition * GUIsF.x;
		PauseBtnYposition = pauseBtnYposition * GUIsF.y;
		PauseBtnXSize = pauseBtnXSize * GUIsF.x;
		PauseBtnYSize = pauseBtnYSize * GUIsF.y;
		
		QuitMenuBackgroundpositionX = quitMenuBackgroundpositionX * GUIsF.x;
		QuitMenuBackgroundpositionY = quitMenuBackgroundpositionY * GUIsF.y;
		QuitMenuBackgroundSizeX = quitMenuBackgroundSizeX * GUIsF.x;
		QuitMenuBackgroundSizeY = quitMenuBackgroundSizeY * GUIsF.y;
		
		YesXposition = yesXposition * GUIsF.x;
		YesYposition = yesYposition * GUIsF.y;
		
		NoXposition = noXposition * GUIsF.x;
		NoYposition = noYposition * GUIsF.y;
		
		panelpositionx = Panelpositionx * GUIsF.x;
		panelpositiony = Panelpositiony * GUIsF.y;
		panelsizex = Panelsizex * GUIsF.x;
		panelsizey = Panelsizey * GUIsF.y;
		
		///Menu exit handle
		    if (Input.GetKeyUp(KeyCode.Escape))
			{
            QuitMenu = true;
            // WaitForSeconds uses scaled time, so the intro, end and help coroutines also stall
            // until the dialog closes.
            Time.timeScale = 0; // pause game
			}
		
		 if(SPanel && !Introplaying){
					// Later assignments in this method win, so while GameStarted the shooting
					// panel replaces this background in the same frame.
					guiTexture.texture = SelectionPanel;
		}
		
		if(NormalPanel){
			guiTexture.texture = Panel;
		
		}
		
		if(GameStarted){
			
			if (Multiplier > 2f){
				// The bar is 100 pixels per second of cooldown at 1920 width. A fresh 4 second
				// cooldown gives 400 pixels, or about 267 pixels at 1280 width.
				cooldownbar = MultiplierCooldown * 100 * GUIsF.x;
				
			}
			
			//GameOver handle
			if (Health <= 0 && !GameOver){
				
				// Stopping spawns, destroying each tagged orb and clearing GameStarted makes this
				// block run once. PlayEndAnim then resets the spawner and sets GameOver.
				SpawnScript.maximumOrbs = 0;
				
				GameObject[] Orb;
			
				Orb = GameObject.FindGameObjectsWithTag ("Orb");
				{
			
				SpawnScript.StartIT= false;
			
				foreach (GameObject target in Orb) {
				Destroy(target);
				// Keeps the spawner's count in step with each destroyed orb; PlayEndAnim later
				// sets it to 0 outright.
				SpawnScript.orbcount--;
				}
			
				}
				GameStarted = false;
				
				StartCoroutine (PlayEndAnim());
				
				// Only a strictly higher score is saved and flushed, so a tie leaves the stored
				// value alone.
				if (Score > PlayerHighScore){
					
					newHIGHScore = true;
					
					PlayerHighScore = Score;
					PreviewLabs.PlayerPrefs.SetFloat("PlayerHighScore",Score);
					PreviewLabs.PlayerPrefs.Flush();
				}
				else{
					// Without a new record, the rest of this frame's in-game updates are skipped.
					// With one, control falls through to them once more before the cleared
					// GameStarted stops this block.
					return;
				}
			}

			
			// Counts in scaled seconds, so the cooldown does not run down while paused.
			MultiplierCooldown -= Time.deltaTime;
			
			if (MultiplierCooldown <= 0){
				// On expiry the value falls back to 1; the Plus methods use base points while the
				// cooldown is at or below 0.
				Multiplier = 1;
				MultiplierTexture = Multiplier1;
			}
			
			audio.loop = true;
			
			guiTexture.texture = shooting_Panel;
			
			//handle pause
					if (Pause){
						// Rewritten every frame while playing. That is why OnGUI sets timeScale to
						// 0 again on each pass while the quit dialog is open.
						Time.timeScale = 0;
					}
					else{
						Time.timeScale = 1;
					}
			
		}else if(!QuitMenu && SPanel && Input.GetMouseButtonDown(0)){ //start game by setting the screen touch trigger
			
			// Reached only on the start screen, outside the quit dialog and before GameStarted.
			// The first click starts the intro coroutine.
			Gamed = true;
			StartCoroutine (PlayAnim());
				
	
		
	}
	}

   /// <summary>
   /// Draws at most one of the pause dialog, the in-game HUD or the score screen, in that priority.
   /// The start-screen help and the quit dialog are drawn after them. OnGUI can run several times
   /// per frame, so its state changes repeat for each event.
   /// </summary>
   void OnGUI() {
		
		sWidth = Screen.width ;
		halfwidth = Screen.width/2 - 10;
		halfheigth = Screen.height /4;
		guiRatio = sWidth/1920;
		sheight = Screen.height ;
		
		
		GUI.skin = guiSkin;
		
		// Pause dialog: No resumes at normal speed, and Yes reloads the OrbWars scene to restart
		// the round.
		if(!QuitMenu && Pause){
			
			FaceBookLink. SetActiveRecursively (true);
			
			GUI.DrawTexture(new Rect(Screen.width/2-QuitMenuBackgroundSizeX /2,QuitMenuBackgroundpositionY, QuitMenuBackgroundSizeX ,QuitMenuBackgroundSizeY),TryAgainBackground);
			
			if (GUI.Button (new Rect(NoXposition-ButtonXSize /2,NoYposition,ButtonXSize ,ButtonYSize),NoButton) ) {
				Pause = false;
				Time.timeScale = 1;
				FaceBookLink. SetActiveRecursively (false);

			} 
			
			if (GUI.Button (new Rect(YesXposition-ButtonXSize /2,YesYposition,ButtonXSize ,ButtonYSize),YesButton) ) { 
				Time.timeScale = 1;
				Application.LoadLevel ("OrbWars"); 
				
				Pause = false;
				FaceBookLink. SetActiveRecursively (false);
			} 
			
			
		}else if(!QuitMenu && GameStarted){
			
			Texture2D pbF;
			
			// Swaps in the damage texture while the health component reports damage.
			if (HealthControl.Damage){
				pbF = progressBarDamage;
			}else{pbF = progressBarFull;}
			
			// The y position is measured up from the bottom edge, as are the other HUD rectangles
			// drawn below.
			if (GUI.Button (new Rect(PauseBtnXposition,Screen.height-PauseBtnYposition,PauseBtnXSize,PauseBtnYSize),PauseBtnGraph)) {
				Pause = !Pause;
				}
			
			
			//Health
			//Damage
			GUI.DrawTexture (new Rect (Screen.width - HealthpositionX * GUIsF.x , Screen.height - HealthpositionY * GUIsF.y , Health*GUIsF.x,HealthSizeY*GUIsF.y),pbF);
			// The full or damage bar is drawn first, Health pixels wide before scaling, and this
			// empty frame is drawn over it at the fixed HealthSizeX width. Both are placed in from
			// the right edge.
			GUI.DrawTexture (new Rect (Screen.width - HealthpositionX * GUIsF.x , Screen.height - HealthpositionY * GUIsF.y , HealthSizeX*GUIsF.x,HealthSizeY*GUIsF.y),progressBarEmpty);
				
				
			if (Multiplier > 2){
			// Uses the same two-layer layout for the cooldown. It appears only while Multiplier is
			// above 2, for example after SetMultiplier3.
			GUI.DrawTexture (new Rect (Screen.width - CoolDownpositionX * GUIsF.x, Screen.height - CoolDownpositionY * GUIsF.y , cooldownbar , CoolDownSizeY * GUIsF.y),CoolDownBarFull);
			GUI.DrawTexture (new Rect (Screen.width - CoolDownpositionX * GUIsF.x, Screen.height - CoolDownpositionY * GUIsF.y , CoolDownSizeX * GUIsF.x , CoolDownSizeY * GUIsF.y),CoolDownBarEmpty);
			}
			//Score
			GUI.DrawTexture (new Rect (XposScoreGrafix * GUIsF.x ,Screen.height - YposScoreGrafix * GUIsF.y , XsizeScoreGrafix * GUIsF.x , YsizeScoreGrafix * GUIsF.y),ScoreGrafix);
			GUI.Label (new Rect (xpositionscore,Screen.height - ypositionscore ,xsizescore,ysizescore) ,Score.ToString(),guiSkin.textField);
			
			GUI.DrawTexture (new Rect (Screen.width - MultiplierFeedBackXpos * GUIsF.x , Screen.height - MultiplierFeedBackYpos * GUIsF.y , MultiplierFeedBackXsize * GUIsF.x , MultiplierFeedBackYsize * GUIsF.y),MultiplierTexture);
				
				
		
		}else if (GameOver && !QuitMenu){
			
			// Set only when the finished round beat the stored high score.
			if (newHIGHScore){
					GUI.DrawTexture(new Rect(Screen.width - newHIGHScoreXpos * GUIsF.x, newHIGHScoreYpos * GUIsF.y , newHIGHScoreXsize * GUIsF.x, newHIGHScoreYsize * GUIsF.y),newHIGHScoreGraf);
			}
			
			GUI.DrawTexture (new Rect (HelpGraphXposition, Screen.height/2 - HelpGraphYposition, HelpGraphXSize, HelpGraphYSize),ScoreBackgroundGraph);
			
			GUI.Label (new Rect (xpositionscoreScreen*GUIsF.x,ypositionscoreScreen*GUIsF.y ,xsizescoreScreen*GUIsF.x,ysizescoreScreen*GUIsF.y) ,Score.ToString(),guiSkin.textArea);
		GUI.Label (new Rect (xpositionHighscoreScreen * GUIsF.x,ypositionHighscoreScreen * GUIsF.y ,xsizeHighscoreScreen * GUIsF.x,ysizeHighscoreScreen * GUIsF.y) ,PlayerHighScore.ToString(),guiSkin.textArea);
			
			// Any click on the score screen reloads OrbWars, which starts a fresh round through
			// Start.
			if (Input.GetMouseButtonDown(0)){
				Application.LoadLevel ("OrbWars");
			}
			
		}
			
			// Drawn only on the start screen. ShowHelp turns false as soon as PlayAnim begins.
			if (ShowHelp && SPanel && !QuitMenu){
				
					// A stored high score of 0 hides the banner, so the screen then shows only the
					// help slideshow.
					if (PlayerHighScore > 0){
						GUI.DrawTexture(new Rect(HelpGraphXposition, Screen.height/2 - yposHighSCORE * GUIsF.y , HelpGraphXSize, ySizeHighSCORE * GUIsF.y),HighSCORE);
						
						GUI.Label (new Rect (xpositionHighscoreScreen * GUIsF.x,ypositionStartHighscoreScreen * GUIsF.y ,xsizeHighscoreScreen * GUIsF.x,ysizeHighscoreScreen * GUIsF.y) ,PlayerHighScore.ToString(),guiSkin.textArea);
						
					}
				
					GUI.DrawTexture (new Rect (HelpGraphXposition, Screen.height/2 - HelpGraphYposition, HelpGraphXSize, HelpGraphYSize),HelpGraph);
				
			}
		
		if(QuitMenu){
			
			FaceBookLink. SetActiveRecursively (true);
			
			// Set on every pass because Update's pause handling rewrites timeScale each frame
			// while a round runs.
			Time.timeScale = 0f; // freeze game	
			
			GUI.DrawTexture(new Rect(Screen.width/2-QuitMenuBackgroundSizeX /2,QuitMenuBackgroundpositionY, QuitMenuBackgroundSizeX ,QuitMenuBackgroundSizeY),QuitMenuBackground);
			
				if (GUI.Button (new Rect(NoXposition-ButtonXSize /2,NoYposition,ButtonXSize ,ButtonYSize),NoButton) ) {
					QuitMenu = false;
					Time.timeScale = 1f;
					
					FaceBookLink. SetActiveRecursively (false);
	
				} 
				
				if (GUI.Button (new Rect(YesXposition-ButtonXSize /2,YesYposition,ButtonXSize ,ButtonYSize),YesButton) ) { 
				
					Time.timeScale = 1f;
					// Yes loads the scene at build index 0, whereas the pause dialog reloads
					// OrbWars by name.
					Application.LoadLevel (0); 
				
					FaceBookLink. SetActiveRecursively (false);
				} 
			
		
		}
	}
	
	//Score functions
	
	public void PlusTenPoins(){
		// Points are multiplied only while the cooldown runs. With Multiplier 3 and 2 seconds left
		// this adds 30; after expiry it adds 10.
		if (MultiplierCooldown > 0){
	Score+=10 * Multiplier ;
		}
		else{
			Score+=10 ;
		}
	}

	public void PlusTwentyPoins(){
		// With Multiplier 4 and time left this adds 80; after expiry it adds 20.
		if (MultiplierCooldown > 0){
	Score+=20 * Multiplier;
		}
		else{
			Score+=20 ;
		}
	}
	
	public void PlusThertyPoins(){
		if (MultiplierCooldown > 0){
	Score+=30 * Multiplier;
		}
		else{
			Score+=30;
		}
	}
	
	//badhints - score reducing
	public void MinusHealPoins(){
		// Losses always use the current Multiplier, whether or not the cooldown runs, so at 4 this
		// removes 80. Nothing clamps Score at zero.
		Score -= (20 * Multiplier);
	}
	
	public void MinusBombPoins(){
		Score -= (40 * Multiplier);
	}
	
	//multiplier functions

	public void SetMultiplier3(){
		
		
		// A higher multiplier is kept, so 5 stays 5. The cooldown is still reset to 4 seconds, and
		// the badge switches to Multiplier3.
		if (Multiplier > 3f){
			Multiplier = Multiplier;
		}else{
		Multiplier = 3f;
		}
		
		MultiplierCooldown = 4 ;
		
		MultiplierTexture = Multiplier3;
	}
	
	public void SetMultiplier4(){
		
		// As in SetMultiplier3: only a value of 4 or less is raised to 4, but the timer and badge
		// change regardless.
		if (Multiplier > 4f){
			Multiplier = Multiplier;
		}else{
		Multiplier = 4f;
		}
		
		MultiplierCooldown = 4 ;
		
		MultiplierTexture = Multiplier4;
	}
	
	public void SetMultiplier5(){
		
		// Always sets 5, replacing any current value.
		Multiplier = 5f;
		MultiplierCooldown = 4 ;
		
		MultiplierTexture = Multiplier5;
	}
	public void SetMultiplier1(){
		
		Multiplier = 1f;
		// Also restarts the 4 second cooldown, so gains are multiplied by 1 until it expires.
		MultiplierCooldown = 4 ;
		
		MultiplierTexture = Multiplier1;
	}
	
	/// <summary>
	/// Shows seven help images in turn, HelpPlayTime seconds each, then starts a new copy of
	/// itself. ShowHelp is checked only at the start of a cycle, so once it clears, the current
	/// cycle finishes before the loop ends.
	/// </summary>
	public IEnumerator PlayHelp(){
		
		if (ShowHelp){
		
			HelpGraph = HelpGraph1;
			yield return new WaitForSeconds (HelpPlayTime);
			
			HelpGraph = HelpGraph2;
			yield return new WaitForSeconds (HelpPlayTime);
			
			HelpGraph = HelpGraph3;
			yield return new WaitForSeconds (HelpPlayTime);
			
			HelpGraph = HelpGraph4;
			yield return new WaitForSeconds (HelpPlayTime);
			
			HelpGraph = HelpGraph5;
			yield return new WaitForSeconds (HelpPlayTime);
			
			HelpGraph = HelpGraph6;
			yield return new WaitForSeconds (HelpPlayTime);
			
			HelpGraph = HelpGraph7;
			yield return new WaitForSeconds (HelpPlayTime);
			
			StartCoroutine (PlayHelp ());
		}
		
	}
	
	///Play animation
	
	public IEnumerator PlayAnim(){
		
		//Health reset
		
		Health = 800;
		
		//Hide Help graph
		ShowHelp = false;
		
		// Looping is off during the intro. GameSound is assigned and looped after the 1 second
		// delay below.
		audio.loop = false;
		
		SaberSFX.PlayOneShot (SaberOnSound);
		
		Introplaying = true;
		
		// Clearing SPanel first stops the start click in Update from launching this coroutine
		// again.
		SPanel = false;
		
				float waitTime = 0.1f;

		if (Introplaying) {
									
						// Five opening frames at 0.1 seconds each, so the intro lasts 0.5 seconds
						// before the round starts.
						guiTexture.texture = opening1;
						yield return new WaitForSeconds (waitTime);
						
						guiTexture.texture = opening2;
						yield return new WaitForSeconds (waitTime);
						guiTexture.texture = opening3;
						yield return new WaitForSeconds (waitTime);
						guiTexture.texture = opening4;
						yield return new WaitForSeconds (waitTime);
			
						guiTexture.texture = opening5;
									
						yield return new WaitForSeconds (waitTime);
						
						Introplaying = false;
						
						// From here on, Update's in-game branch and the HUD in OnGUI run.
						GameStarted = true;
						
						//Spawnscript start game
						SpawnScript.GameCountdown();
			
						yield return new WaitForSeconds (1.0f);
			
						audio.clip = GameSound;
						
						audio.Play (); // play game music
						audio.loop = true;
		}
		
		
	}
	
	///Buttons end game animation 
	
	public IEnumerator PlayEndAnim(){
		
		// Puts the spawner back at its first stage, with room for one orb and its countdown off.
		SpawnScript.orbcount = 0;
		SpawnScript.maximumOrbs = 1;
						
						SpawnScript.Stage = 1;
						SpawnScript.countdown = false;
						
						//Play Sound
						SaberSFX.PlayOneShot (SaberOffSound);
						
						audio.loop = false;
						
						float waitTime = 0.1f;
			
						yield return new WaitForSeconds (waitTime);
						
						audio.Stop ();
			
					// Both flags are false when this is called from the death check, so the
					// opening frames play in reverse. GameOver is set last, and that is what
					// switches OnGUI to the score screen.
					if(!GameStarted && !GameOver){ 
			
						yield return new WaitForSeconds (waitTime);
						
						guiTexture.texture = opening4;
						yield return new WaitForSeconds (waitTime);
						guiTexture.texture = opening3;

						yield return new WaitForSeconds (waitTime);
						guiTexture.texture = opening2;

						yield return new WaitForSeconds (waitTime);
						guiTexture.texture = opening1;
						

						yield return new WaitForSeconds (waitTime);
						guiTexture.texture = ScoreDisplayTEX;
			
						GameOver = true;
						GameStarted = false;

					}
		
	}

	public void PlaySaberOff(){
		SaberSFX.PlayOneShot (SaberOffSound);
	}
}
