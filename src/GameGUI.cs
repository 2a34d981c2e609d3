/*
 * Draws the in-run HUD (score, run mana, three colored mana counts, turbo bar) and the end screen
 * shown after death or at the end of the tutorial, with Restart, Menu and Start Game buttons.
 * Start builds one GameObject per label and saves the shared mana counts. Each frame, Update
 * re-places those labels and handles pause, button hover and clicks, and OnGUI draws the text over
 * them, tinted by the shared textAlpha. Other components drive the flow through the public Start*
 * methods: StartSteps banks the run and runs GameOverSteps, which fades the HUD out and two
 * seconds later sets showScore so the buttons respond. All animation runs in coroutines that
 * change colors, textAlpha or turbo values by one step per frame.
 */
using UnityEngine;
using System.Collections;

public class GameGUI : MonoBehaviour 
{
	public GUISkin mySkin;
	public Texture scoreLabelTexture;
	private GameObject scoreLabel;
	public Texture manaLabelTexture;
	private GameObject manaLabel;	
	public Texture redManaTexture;
	private GameObject redMana;
	public Texture blueManaTexture;
	private GameObject blueMana;
	public Texture whiteManaTexture;
	private GameObject whiteMana;
	public Texture turboLabelTexture;
	public Texture turboLabelFillTexture;
	public Texture turboLabelBgTexture;
	public Texture finalScoreLabelTexture;
	private GameObject finalScoreLabel;
	public Texture restartLabelTexture;
	private GameObject restartLabel;
	public Texture menuLabelTexture;
	private GameObject menuLabel;
	public Texture startGameLabelTexture;
	private GameObject startGameLabel;
	public Texture resumeLabelTexture;
	private GameObject resumeLabel;
	private bool hoverMenu;
	private bool hoverRestart;
	private bool hoverStartGame;
	/// <summary>
	/// Alpha applied to every OnGUI draw; FadeText moves it between about 0 and 1.
	/// </summary>
	private float textAlpha;
	/// <summary>
	/// turboFill is the boost value the bar has reached so far; turboFillValue is the same value
	/// converted to pixels of fill width.
	/// </summary>
	private float turboFill;
	private float turboFillValue;
	private Global globals;
	private Player player;
	private bool showScore;
	/// <summary>
	/// newHighscore is set by StartSteps for the end screen; showNewHighscore makes CheckScore
	/// announce only once per scene; blinkNewHighscore is toggled by BlinkScore.
	/// </summary>
	private bool newHighscore;
	private bool showNewHighscore;
	private bool blinkNewHighscore;
	private bool pause;
	/// <summary>
	/// Copies of Global's mana counts taken in Start. The tutorial zeroes Global's counts, and each
	/// end-screen button writes these copies back before leaving.
	/// </summary>
	public int redPowerSave;
	public int bluePowerSave;
	public int whitePowerSave;
	/// <summary>
	/// Set once the tutorial end screen has been drawn. It keeps the normal score text hidden if
	/// showTutorial is cleared while this screen is still up, as the Start Game click does.
	/// </summary>
	private bool tutorial;
	private AudioSource audio1;
	public AudioClip highscoreClip;
	private AudioSource audio2;
	public AudioClip mainClip;
	
	void Start () 
	{
		// Zero scale makes a GUITexture take its size from pixelInset alone, and Update sets that
		// inset every frame.
		scoreLabel = new GameObject("Score Label");
		scoreLabel.AddComponent<GUITexture>();
		scoreLabel.guiTexture.texture = scoreLabelTexture;						
		scoreLabel.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		
		manaLabel = new GameObject("Mana Label");		
		manaLabel.AddComponent<GUITexture>();
		manaLabel.guiTexture.texture = manaLabelTexture;							
		manaLabel.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		
		redMana = new GameObject("Red Mana");		
		redMana.AddComponent<GUITexture>();
		redMana.guiTexture.texture = redManaTexture;							
		redMana.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		
		blueMana = new GameObject("Blue Mana");		
		blueMana.AddComponent<GUITexture>();
		blueMana.guiTexture.texture = blueManaTexture;							
		blueMana.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		
		whiteMana = new GameObject("White Mana");		
		whiteMana.AddComponent<GUITexture>();
		whiteMana.guiTexture.texture = whiteManaTexture;							
		whiteMana.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		
		finalScoreLabel = new GameObject("Final Score Label");
		finalScoreLabel.AddComponent<GUITexture>();
		finalScoreLabel.guiTexture.texture = finalScoreLabelTexture;						
		finalScoreLabel.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		// End-screen labels start disabled. GameOverSteps enables them, and Update's hover and
		// click checks require the enabled flag.
		finalScoreLabel.guiTexture.enabled = false;
		
		menuLabel = new GameObject("Menu Label");
		menuLabel.AddComponent<GUITexture>();
		menuLabel.guiTexture.texture = menuLabelTexture;						
		menuLabel.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		menuLabel.guiTexture.enabled = false;
		
		restartLabel = new GameObject("Restart Label");
		restartLabel.AddComponent<GUITexture>();
		restartLabel.guiTexture.texture = restartLabelTexture;						
		restartLabel.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		restartLabel.guiTexture.enabled = false;
		
		startGameLabel = new GameObject("Start Game Label");
		startGameLabel.AddComponent<GUITexture>();
		startGameLabel.guiTexture.texture = startGameLabelTexture;						
		startGameLabel.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		startGameLabel.guiTexture.enabled = false;
		
		resumeLabel = new GameObject("Pause Label");
		resumeLabel.AddComponent<GUITexture>();
		resumeLabel.guiTexture.texture = resumeLabelTexture;						
		resumeLabel.guiTexture.transform.localScale = new Vector3(0f, 0f, 0f);
		resumeLabel.guiTexture.enabled = false;
		
		hoverMenu = false;
		hoverRestart = false;
		hoverStartGame = false;
		textAlpha = 1.0f;
		turboFill = 0.0f;
		turboFillValue = 0.0f;
		globals = GameObject.Find("Global").GetComponent<Global>();
		player = GameObject.Find("Player").GetComponent<Player>();
		showScore = false;
		newHighscore = false;
		showNewHighscore = false;
		blinkNewHighscore = false;
		pause = false;
		// Saved before the tutorial zeroes them, so a tutorial run cannot change the player's real
		// counts.
		redPowerSave = globals.GetRedMana();
		bluePowerSave = globals.GetBlueMana();
		whitePowerSave = globals.GetWhiteMana();
		
		if(globals.GetShowTutorial())
		{
			globals.SetRedMana(0);
			globals.SetBlueMana(0);
			globals.SetWhiteMana(0);			
		}
		
		tutorial = false;
		
		// audio1 plays the one-shot highscore sound, and audio2 loops the music at the stored
		// music volume.
		audio1 = gameObject.AddComponent<AudioSource>();
		audio2 = gameObject.AddComponent<AudioSource>();
		
		audio2.clip = mainClip;
    	audio2.loop = true;
    	audio2.volume = 1.0f * globals.GetMusicVolume();
    	audio2.Play();
		
		// Runs for this component's whole lifetime and polls the score.
		StartCoroutine(CheckScore());
	}
	
	void Update() 
	{
		// The pause toggle changes timeScale here, and each scene load sets it back to 1. OnGUI
		// reads timeScale == 0 to show "Pause".
		if(Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Keypad0))
		{
			pause = !pause;
			
			if(pause)
			{
				resumeLabel.guiTexture.enabled = true;
				Time.timeScale = 0.0f;
			}
			else if(!pause)
			{
				resumeLabel.guiTexture.enabled = false;
				Time.timeScale = 1.0f;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.O))
		{
			Screen.SetResolution(1376, 768, true);			
		}
		
		// Positions are viewport coordinates: (1,1) is top-right, (1,0) is bottom-right and
		// (0.5,0.5) is the centre. pixelInset offsets them in pixels, so labels stay pinned to
		// their corner at any resolution. The z value sets draw order, with end-screen labels at
		// 55 and the HUD at 50.
		scoreLabel.transform.position = new Vector3(1f, 1f, 50f);
		scoreLabel.guiTexture.pixelInset = new Rect(-166f, -55f, 161f, 50f);		
		
		manaLabel.transform.position = new Vector3(1f, 1f, 50f);
		manaLabel.guiTexture.pixelInset = new Rect(-139f, -105f, 134f, 50f);
		
		redMana.transform.position = new Vector3(1f, 0f, 50f);
		redMana.guiTexture.pixelInset = new Rect(-105f, 5f, 50f, 50f);
		
		blueMana.transform.position = new Vector3(1f, 0f, 50f);
		blueMana.guiTexture.pixelInset = new Rect(-55f, 55f, 50f, 50f);
		
		whiteMana.transform.position = new Vector3(1f, 0f, 50f);
		whiteMana.guiTexture.pixelInset = new Rect(-55f, 5f, 50f, 50f);
		
		finalScoreLabel.transform.position = new Vector3(0.5f, 0.5f, 55f);
		finalScoreLabel.guiTexture.pixelInset = new Rect(-200f, 0f, 400f, 112f);
		
		menuLabel.transform.position = new Vector3(0.5f, 0.5f, 55f);
		menuLabel.guiTexture.pixelInset = new Rect(12f, -80, 136f, 55f);
		
		restartLabel.transform.position = new Vector3(0.5f, 0.5f, 55f);
		restartLabel.guiTexture.pixelInset = new Rect(-148f, -80, 136f, 55f);
		
		startGameLabel.transform.position = new Vector3(0.5f, 0.5f, 55f);
		startGameLabel.guiTexture.pixelInset = new Rect(-68f, -150, 136f, 55f);
		
		resumeLabel.transform.position = new Vector3(0.5f, 0.5f, 55f);
		resumeLabel.guiTexture.pixelInset = new Rect(-68f, 0, 136f, 55f);
		
		// Buttons respond only once GameOverSteps has set showScore, two seconds after the HUD
		// starts fading.
		if(showScore == true)
		{
			// The hover flag starts one fade per transition. Entering darkens the texture's RGB
			// from 0.5 to 0.25, and leaving brings it back, while alpha stays 1.
			if(menuLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && menuLabel.guiTexture.enabled && !hoverMenu)
			{
				hoverMenu = true;
				StartCoroutine(FadeGUIScore(menuLabel, 0.5f, 0.25f));
			}
			else if(!menuLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && menuLabel.guiTexture.enabled && hoverMenu)
			{
				StartCoroutine(FadeGUIScore(menuLabel, 0.25f, 0.5f));
				hoverMenu = false;
			}
			
			// GetMouseButtonDown is true only on the first frame of a press, so the scene load
			// happens on a fresh press.
			if(menuLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && menuLabel.guiTexture.enabled && Input.GetMouseButtonDown(0)) 
			{
				// Restores the counts saved in Start, undoing the tutorial's zeroing.
				if(globals.GetShowTutorial())
				{
					globals.SetRedMana(redPowerSave);
					globals.SetBlueMana(bluePowerSave);
					globals.SetWhiteMana(whitePowerSave);
				}
				Time.timeScale = 1.0f;
				Application.LoadLevel("Menu");
			}   
			
			if(restartLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && restartLabel.guiTexture.enabled && !hoverRestart)
			{
				hoverRestart = true;
				StartCoroutine(FadeGUIScore(restartLabel, 0.5f, 0.25f));
			}
			else if(!restartLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && restartLabel.guiTexture.enabled && hoverRestart)
			{				
				StartCoroutine(FadeGUIScore(restartLabel, 0.25f, 0.5f));
				hoverRestart = false;
			}
			
			if(restartLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && restartLabel.guiTexture.enabled && Input.GetMouseButtonDown(0)) 
			{
				if(globals.GetShowTutorial())
				{
					globals.SetRedMana(redPowerSave);
					globals.SetBlueMana(bluePowerSave);
					globals.SetWhiteMana(whitePowerSave);
				}
				Time.timeScale = 1.0f;
				Application.LoadLevel("GameScene");
			}
			
			if(startGameLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && startGameLabel.guiTexture.enabled && !hoverStartGame)
			{
				hoverStartGame = true;
				StartCoroutine(FadeGUIScore(startGameLabel, 0.5f, 0.25f));
			}
			else if(!startGameLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && startGameLabel.guiTexture.enabled && hoverStartGame)
			{				
				StartCoroutine(FadeGUIScore(startGameLabel, 0.25f, 0.5f));
				hoverStartGame = false;
			}
			
			if(startGameLabel.guiTexture.HitTest(Input.mousePosition, Camera.main) && startGameLabel.guiTexture.enabled && Input.GetMouseButtonDown(0)) 
			{
				if(globals.GetShowTutorial())
				{
					globals.SetRedMana(redPowerSave);
					globals.SetBlueMana(bluePowerSave);
					globals.SetWhiteMana(whitePowerSave);
				}
				
				// Clearing the flag before reloading GameScene makes the next run a normal one.
				globals.SetShowTutorial(false);
				Time.timeScale = 1.0f;
				Application.LoadLevel("GameScene");
			}
		}
	}
	
	void OnGUI()
	{
		// The skin's label style is shared and changed in place, so each block sets its font size
		// and alignment before drawing.
		GUI.skin = mySkin;		
		mySkin.label.fontSize = 20;
		GUI.color = new Color(1f, 1f, 1f, textAlpha);		
		
		if(showScore == false)
		{
			mySkin.label.alignment = TextAnchor.UpperRight;
			// The 960x600 rects, together with right alignment, put the text end at the rect's
			// right edge less the x offset, next to the HUD textures.
			GUI.Label(new Rect(-21f, 14f, 960f, 600f), player.GetScore().ToString());
			GUI.Label(new Rect(-21f, 64f, 960f, 600f), player.GetMana().ToString());			
	
			mySkin.label.alignment = TextAnchor.LowerRight;
			GUI.color = new Color(1f, 1f, 1f, textAlpha);
			GUI.Label(new Rect(-71f, -1f-10f, 960f, 600f), globals.GetRedMana().ToString());
			GUI.Label(new Rect(-21f, -51f-10f, 960f, 600f), globals.GetBlueMana().ToString());
			// Only the white mana count is drawn in black; the color returns to white before the
			// turbo bar.
			GUI.color = new Color(0f, 0f, 0f, textAlpha);
			GUI.Label(new Rect(-21f, -1f-10f, 960f, 600f), globals.GetWhiteMana().ToString());		
			
			GUI.color = new Color(1f, 1f, 1f, textAlpha);
			// Drawn as background, then fill, then frame, so the frame sits over the fill. The
			// fill starts 9 px in and is turboFillValue wide.
			GUI.DrawTexture(new Rect(350f, 541f, 260f, 53f), turboLabelBgTexture);
			GUI.DrawTexture(new Rect(359f, 555f, turboFillValue, 30f), turboLabelFillTexture);
			GUI.DrawTexture(new Rect(350f, 541f, 260f, 53f), turboLabelTexture);
			
			if(blinkNewHighscore)
			{
				mySkin.label.alignment = TextAnchor.MiddleCenter;
				mySkin.label.fontSize = 24;
				GUI.Label(new Rect(0f, -240f, 960f, 600f), "NEW HIGHSCORE!");
			}
		}
		
		// End text needs both the player's death and showScore, which GameOverSteps sets after its
		// delay.
		if(player.GetDead() && showScore)
		{
			mySkin.label.alignment = TextAnchor.MiddleCenter;
			
			if(globals.GetShowTutorial())
			{
				tutorial = true;
				GUI.Label(new Rect(0f, -70f, 960f, 600f), "Tutorial");
				mySkin.label.fontSize = 12;
				GUI.Label(new Rect(-80f-3f, 40f+12f, 960f, 600f), "Restart\nTutorial");
				GUI.Label(new Rect(-3f, 110f+12f, 960f, 600f), "Start\nGame");
				mySkin.label.fontSize = 20;
				GUI.Label(new Rect(80f-2f, 40f+12f, 960f, 600f), "Menu");
			}
			else if (!tutorial)
			{
				mySkin.label.fontSize = 20;
				GUI.Label(new Rect(0f, -70f, 960f, 600f), player.GetScore().ToString());
				GUI.Label(new Rect(-83f, 40f+12f, 960f, 600f), "Restart");
				GUI.Label(new Rect(80f-2f, 40f+12f, 960f, 600f), "Menu");
				
				if(newHighscore)
				{
					mySkin.label.fontSize = 12;
					GUI.Label(new Rect(0f, -34f, 960f, 600f), "NEW HIGHSCORE");
				}
			}
		}
		
		// Uses the same 960x600 centred rect as the end screen, with the text raised 27 px.
		if(Time.timeScale == 0.0f)
		{			
			mySkin.label.fontSize = 20;
			mySkin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0f, -27f, 960f, 600f), "Pause");
		}
	}
	
	IEnumerator CheckScore()
	{	
		while(true)
		{
			// A best score of 0 is never announced as beaten, so the first scoring run of a
			// session stays silent. Tutorial runs and a second announcement in the same scene are
			// also skipped.
			if(globals.GetBestScore() > 0 && player.GetScore() > globals.GetBestScore() && !showNewHighscore && !globals.GetShowTutorial())
			{
				audio1.PlayOneShot(highscoreClip, 1.0f * globals.GetSoundVolume());
				showNewHighscore = true;
				StartCoroutine(BlinkScore());
			}			
			// WaitForSeconds uses scaled time, so polling halts while paused.
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	IEnumerator BlinkScore()
	{
		// t advances at twice real frame time, so the loop lasts 3 s. The text shows while (int)t
		// is even, that is for t in [0,1), [2,3) and [4,5), giving three 0.5 s flashes, and ends
		// hidden.
		float t = 0.0f;
		while(t < 6.0f)
		{
			if((int)t % 2 == 0)
			{
				blinkNewHighscore = true;	
			}
			else
			{
				blinkNewHighscore = false;
			}
			yield return true;
			t += Time.deltaTime * 2.0f;
		}
		blinkNewHighscore = false;
	}
	
	public void StartSteps()
	{
		if(!globals.GetShowTutorial())
		{
			// Run mana is added to the banked total. Tutorial runs bank nothing and never set a
			// best score.
			globals.SetMana(globals.GetMana() + player.GetMana());
			if(player.GetScore() > globals.GetBestScore())
			{
				// The best score is replaced only when it is strictly beaten; newHighscore then
				// adds the label on the end screen.
				globals.SetBestScore(player.GetScore());
				newHighscore = true;
				for(int i = 0; i < 3; i++)
				{
					// ExternalCall invokes a JavaScript function on the hosting web page, passing
					// the stat name and the new best score.
					Application.ExternalCall("kongregate.stats.submit", "HighScore", globals.GetBestScore());				
				}
			}
		}
		
		StartCoroutine(GameOverSteps());
	}
	
	IEnumerator GameOverSteps()
	{
		// A GUITexture color of 0.5 grey shows the texture unchanged. Fading RGB and alpha down to
		// -0.1 makes the loop pass 0, so the labels end fully transparent despite the step size.
		StartCoroutine(FadeGUI(scoreLabel, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(manaLabel, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(redMana, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(blueMana, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(whiteMana, 0.5f, -0.1f));
		StartCoroutine(FadeText(1.0f, -0.1f));
		// Scaled time: if the game is paused here, the end screen waits.
		yield return new WaitForSeconds(2.0f);
		
		showScore = true;
		StartCoroutine(FadeText(0.0f, 1.0f));	
		finalScoreLabel.guiTexture.enabled = true;
		// FadeGUIScore keeps alpha at 1 and raises brightness from black to normal; hover fades
		// later run between 0.5 and 0.25.
		StartCoroutine(FadeGUIScore(finalScoreLabel, 0.0f, 0.5f));
		restartLabel.guiTexture.enabled = true;
		StartCoroutine(FadeGUIScore(restartLabel, 0.0f, 0.5f));
		menuLabel.guiTexture.enabled = true;
		StartCoroutine(FadeGUIScore(menuLabel, 0.0f, 0.5f));
		
		if(globals.GetShowTutorial())
		{
			// The Start Game button exists only on the tutorial end screen.
			startGameLabel.guiTexture.enabled = true;
			StartCoroutine(FadeGUIScore(startGameLabel, 0.0f, 0.5f));
		}
		
		yield return true; 	
	}
	
	/// <summary>
	/// Public entry points let other components start these coroutines on this behaviour.
	/// </summary>
	public void StartTutorialFadeGUI() 
	{
		StartCoroutine(TutorialFadeGUI());
	}
	
	/// <summary>
	/// Same HUD fade-out as GameOverSteps, without the end screen; TutorialFadeInGUI reverses it.
	/// </summary>
	IEnumerator TutorialFadeGUI () 
	{	
		
		StartCoroutine(FadeGUI(scoreLabel, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(manaLabel, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(redMana, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(blueMana, 0.5f, -0.1f));
		StartCoroutine(FadeGUI(whiteMana, 0.5f, -0.1f));
		StartCoroutine(FadeText(1.0f, -0.1f));
		yield return true; 	
	}
	
	public void StartTutorialFadeInGUI() 
	{
		StartCoroutine(TutorialFadeInGUI());
	}
	
	IEnumerator TutorialFadeInGUI () 
	{	
		
		StartCoroutine(FadeGUI(scoreLabel, 0f, 0.5f));
		StartCoroutine(FadeGUI(manaLabel, 0.0f, 0.5f));
		StartCoroutine(FadeGUI(redMana, 0.0f, 0.5f));
		StartCoroutine(FadeGUI(blueMana, 0.0f, 0.5f));
		StartCoroutine(FadeGUI(whiteMana, 0.0f, 0.5f));
		StartCoroutine(FadeText(0.0f, 1.0f));
		yield return true; 	
	}
	
	IEnumerator FadeGUI (GameObject aGameObject, float start, float end)
	{
		if(start > end)
		{
			// The step is fixedDeltaTime * 1.5 per rendered frame, not per second. With the
			// default 0.02 fixed step, 0.5 to -0.1 takes 20 frames. When start equals end, neither
			// loop runs.
			for(float i = start; i >= end; i -= Time.fixedDeltaTime * 1.5f)
			{
				aGameObject.guiTexture.color = new Color(i, i, i, i);
				
				yield return true;
			}
		}
		
		else if(end > start)
		{
			for(float i = start; i <= end; i += Time.fixedDeltaTime * 1.5f)
			{
				aGameObject.guiTexture.color = new Color(i, i, i, i);
				
				yield return true;
			}
		}
	}
	
	IEnumerator FadeGUIScore (GameObject aGameObject, float start, float end)
	{
		if(start > end)
		{
			for(float i = start; i >= end; i -= Time.fixedDeltaTime * 1.5f)
			{
				// Only brightness changes; alpha stays 1, so the label stays opaque while fading
				// from or to black.
				aGameObject.guiTexture.color = new Color(i, i, i, 1f);
				
				yield return true;
			}
		}
		
		else if(end > start)
		{
			for(float i = start; i <= end; i += Time.fixedDeltaTime * 1.5f)
			{
				aGameObject.guiTexture.color = new Color(i, i, i, 1f);
				
				yield return true;
			}
		}
	}
	
	public void StartFadeText (float start, float end)
	{
		StartCoroutine(FadeText(start, end));
	}
	
	IEnumerator FadeText (float start, float end)
	{
		if(start > end)
		{
			// Fading out steps 5 * fixedDeltaTime and fading in steps 3 * fixedDeltaTime. At 0.02,
			// 1 to -0.1 takes about 11 frames and 0 to 1 about 17.
			for(float i = start; i >= end; i -= Time.fixedDeltaTime * 5.0f)
			{		
				textAlpha = i;
				yield return true;
			}
		}
		
		else if(end > start)
		{
			for(float i = start; i <= end; i += Time.fixedDeltaTime * 3.0f)
			{
				textAlpha = i;
				yield return true;
			}
		}
	}
	
	/// <summary>
	/// instant jumps the bar straight to the player's current boost; otherwise IncDecTurboLabel
	/// animates toward it at fillSpeed.
	/// </summary>
	public void StartIncDecTurboLabel (float fillSpeed, bool instant)
	{		
		if(!instant)
		{
			StartCoroutine(IncDecTurboLabel(fillSpeed));
		}
		else
		{
			turboFill = player.GetTurboBoost();
			// Each boost unit is 2.43 px of fill, so a boost of 100 gives 243 px.
			turboFillValue = 2.43f * player.GetTurboBoost();
		}
	}
	
	IEnumerator IncDecTurboLabel (float fillSpeed)
	{
		float startValue = turboFill;
		if(player.GetTurboBoost() > startValue)
		{
			// The player's boost is re-read on every step, so the target can move while the bar
			// animates.
			for(float i = startValue; i <= player.GetTurboBoost(); i += Time.fixedDeltaTime * fillSpeed)
			{
				turboFill = i;
				turboFillValue = 2.43f * i;
				yield return true;
			}
		}
		if(player.GetTurboBoost() < startValue)
		{
			// The bar drains at twice the fill speed.
			for(float i = startValue; i >= player.GetTurboBoost(); i -= Time.fixedDeltaTime * fillSpeed * 2)
			{
				turboFill = i;
				turboFillValue = 2.43f * i;
				yield return true;
			}
		}		
	}
}
