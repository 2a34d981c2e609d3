using UnityEngine;
using System.Collections;

// Main menu GUI script
// Composed of a bunch of crappy functions turning the GUI on and off

public class Menu : MonoBehaviour
{
	private AudioSource audio1;
	private AudioSource audio2;
	
	public AudioClip musicClip;
	public AudioClip soundClip;
	
	public GUISkin skin;
	
	public Texture playButtonTexture;
	private GameObject playButton;
	
	public Texture shopButtonTexture;
	private GameObject shopButton;
	
	public Texture settingsButtonTexture;
	private GameObject settingsButton;
	
	public Texture creditsButtonTexture;
	private GameObject creditsButton;
	
	public Texture homeButtonTexture;
	private GameObject homeButton;

	public Texture musicSliderTexture;
	private GameObject musicSlider;
	
	public Texture musicSliderButtonTexture;
	private GameObject musicSliderButton;
	
	public Texture soundSliderTexture;
	private GameObject soundSlider;
	
	public Texture soundSliderButtonTexture;
	private GameObject soundSliderButton;
	
	public Texture tutorialButtonTexture;
	private GameObject tutorialButton;
	
	public Texture tutorialButtonCheckedTexture;
	private GameObject tutorialButtonChecked;
	
	public Texture smallButtonTexture;
	private GameObject smallButton;
	
	public Texture redManaButtonTexture;
	public Texture blueManaButtonTexture;
	public Texture whiteManaButtonTexture;
	public Texture purchaseButtonTexture;
	
	private GameObject redManaButton;
	private GameObject redManaPurchaseButton;
	private GameObject redManaPurchasedButton;
	
	private GameObject blueManaButton;
	private GameObject blueManaPurchaseButton;
	private GameObject blueManaPurchasedButton;
	
	private GameObject whiteManaButton;
	private GameObject whiteManaPurchaseButton;
	private GameObject whiteManaPurchasedButton;

	public Texture overlayTexture;
	private GameObject overlay;
	
	private bool hoverPlay;
	private bool hoverShop;
	private bool hoverSettings;
	private bool hoverCredits;
	private bool hoverHome;
	private bool hoverMusic;
	private bool hoverSound;
	private bool hoverTutorial;
	private bool hoverTutorialChecked;
	private bool hoverSmallButton;
	
	private float textAlpha;
	
	private bool dragMusic;
	private float musicButtonPositionX;
	private float musicVolume;

	private bool dragSound;
	private float soundButtonPositionX;
	private float soundVolume;
	
	private bool tutorial;

	private string menuState;
	
	private Global globals;
	
	public Texture overlayTextureTwo;
	private GameObject overlayTwo;

	// This function runs before the first execution of Update after the script is called
	private void Start ()
	{
		// Get access to Global singleton
		globals = GameObject.Find("Global").GetComponent<Global>();
		
		// Get volume values from the Global singleton
		musicVolume = globals.GetMusicVolume();
		soundVolume = globals.GetSoundVolume();
		
		// Add audio sources, set them to play the correct sounds and set them to loop
		audio1 = gameObject.AddComponent<AudioSource>();
		audio2 = gameObject.AddComponent<AudioSource>();
		
		// Music plays at 80 percent of the stored volume.
		audio1.volume = 0.8f*musicVolume;
		audio1.loop = true;
		audio1.clip = musicClip;
		audio1.Play();
		
		// Sound starts at 90 percent of the stored volume.
		audio2.volume = 0.9f*soundVolume;
		audio2.loop = true;
		audio2.clip = soundClip;
		audio2.Play();
		
		// Get information about whether to show the tutorial
		tutorial = globals.GetShowTutorial();
		
		// Create play, home, shop, settings and credits buttons together with their textures
		playButton = new GameObject("Play Button");
		playButton.AddComponent<GUITexture>();
		playButton.guiTexture.texture = playButtonTexture;
		// A zero scale makes the GUITexture use pixelInset alone for its on-screen size. Update
		// sets that inset every frame.
		playButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		shopButton = new GameObject("Shop Button");
		shopButton.AddComponent<GUITexture>();
		shopButton.guiTexture.texture = shopButtonTexture;
		shopButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		settingsButton = new GameObject("Settings Button");
		settingsButton.AddComponent<GUITexture>();
		settingsButton.guiTexture.texture = settingsButtonTexture;
		settingsButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);

		creditsButton = new GameObject("Credits Button");
		creditsButton.AddComponent<GUITexture>();
		creditsButton.guiTexture.texture = creditsButtonTexture;
		creditsButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		homeButton = new GameObject("Home Button");
		homeButton.AddComponent<GUITexture>();
		homeButton.guiTexture.texture = homeButtonTexture;
		homeButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		// Create settings menu display objects
		musicSlider = new GameObject("Music Slider");
		musicSlider.AddComponent<GUITexture>();
		musicSlider.guiTexture.texture = musicSliderTexture;
		musicSlider.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		// Settings and shop objects start disabled. Update ignores disabled textures, so only the
		// main menu buttons react at first.
		musicSlider.guiTexture.enabled = false;
		
		musicSliderButton = new GameObject("Music Slider Button");
		musicSliderButton.AddComponent<GUITexture>();
		musicSliderButton.guiTexture.texture = musicSliderButtonTexture;
		musicSliderButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		musicSliderButton.guiTexture.enabled = false;
		
		soundSlider = new GameObject("Sound Slider");
		soundSlider.AddComponent<GUITexture>();
		soundSlider.guiTexture.texture = soundSliderTexture;
		soundSlider.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		soundSlider.guiTexture.enabled = false;
		
		soundSliderButton = new GameObject("Sound Slider Button");
		soundSliderButton.AddComponent<GUITexture>();
		soundSliderButton.guiTexture.texture = soundSliderButtonTexture;
		soundSliderButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		soundSliderButton.guiTexture.enabled = false;
		
		tutorialButton = new GameObject("Tutorial Button");
		tutorialButton.AddComponent<GUITexture>();
		tutorialButton.guiTexture.texture = tutorialButtonTexture;
		tutorialButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		tutorialButton.guiTexture.enabled = false;
		
		tutorialButtonChecked = new GameObject("Tutorial Button Checked");
		tutorialButtonChecked.AddComponent<GUITexture>();
		tutorialButtonChecked.guiTexture.texture = tutorialButtonCheckedTexture;
		tutorialButtonChecked.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		tutorialButtonChecked.guiTexture.enabled = false;
		
		// Create return to main menu button for shop, settings and credits
		smallButton = new GameObject("Small Button");
		smallButton.AddComponent<GUITexture>();
		smallButton.guiTexture.texture = smallButtonTexture;
		smallButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		smallButton.guiTexture.enabled = false;
		
		// Create shop display objects
		redManaButton = new GameObject("Red Mana Button");
		redManaButton.AddComponent<GUITexture>();
		redManaButton.guiTexture.texture = redManaButtonTexture;
		redManaButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		redManaButton.guiTexture.enabled = false;

		redManaPurchaseButton = new GameObject("Red Mana P+ Button");
		redManaPurchaseButton.AddComponent<GUITexture>();
		redManaPurchaseButton.guiTexture.texture = purchaseButtonTexture;
		redManaPurchaseButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		redManaPurchaseButton.guiTexture.enabled = false;
		
		redManaPurchasedButton = new GameObject("Red Mana P Button");
		redManaPurchasedButton.AddComponent<GUITexture>();
		redManaPurchasedButton.guiTexture.texture = smallButtonTexture;
		redManaPurchasedButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		redManaPurchasedButton.guiTexture.enabled = false;
		
		blueManaButton = new GameObject("Blue Mana Button");
		blueManaButton.AddComponent<GUITexture>();
		blueManaButton.guiTexture.texture = blueManaButtonTexture;
		blueManaButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		blueManaButton.guiTexture.enabled = false;
		
		blueManaPurchaseButton = new GameObject("Blue Mana P+ Button");
		blueManaPurchaseButton.AddComponent<GUITexture>();
		blueManaPurchaseButton.guiTexture.texture = purchaseButtonTexture;
		blueManaPurchaseButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		blueManaPurchaseButton.guiTexture.enabled = false;
		
		blueManaPurchasedButton = new GameObject("Blue Mana P Button");
		blueManaPurchasedButton.AddComponent<GUITexture>();
		blueManaPurchasedButton.guiTexture.texture = smallButtonTexture;
		blueManaPurchasedButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		blueManaPurchasedButton.guiTexture.enabled = false;

		whiteManaButton = new GameObject("White Mana Button");
		whiteManaButton.AddComponent<GUITexture>();
		whiteManaButton.guiTexture.texture = whiteManaButtonTexture;
		whiteManaButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		whiteManaButton.guiTexture.enabled = false;
		
		whiteManaPurchaseButton = new GameObject("White Mana P+ Button");
		whiteManaPurchaseButton.AddComponent<GUITexture>();
		whiteManaPurchaseButton.guiTexture.texture = purchaseButtonTexture;
		whiteManaPurchaseButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		whiteManaPurchaseButton.guiTexture.enabled = false;
		
		whiteManaPurchasedButton = new GameObject("White Mana P Button");
		whiteManaPurchasedButton.AddComponent<GUITexture>();
		whiteManaPurchasedButton.guiTexture.texture = smallButtonTexture;
		whiteManaPurchasedButton.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		whiteManaPurchasedButton.guiTexture.enabled = false;
		
		// Create overlay display object
		overlay = new GameObject("Overlay");
		overlay.AddComponent<GUITexture>();
		overlay.guiTexture.texture = overlayTexture;
		overlay.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		// The overlay starts fully transparent, and the shop, settings and credits screens fade it
		// up to 0.35.
		overlay.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.0f);
		overlay.guiTexture.enabled = false;
		
		// Set GUI buttons hovering variable to false
		hoverPlay = false;
		hoverShop = false;
		hoverSettings = false;
		hoverCredits = false;
		hoverHome = false;
		hoverMusic = false;
		hoverSound = false;
		hoverTutorial = false;
		hoverTutorialChecked = false;
		hoverSmallButton = false;
		
		// Set text alpha to 1f, so that the text is visible
		textAlpha = 1f;
		
		// Turn off slider button drag and set the positions for the buttons according to volume levels most recently set in the singleton
		dragMusic = false;
		// This is the inverse of the volume formula in ChangeMusicSlider. Volume 0 puts the knob
		// at -105, volume 1 puts it at 75, and 0.5 puts it at -15.
		musicButtonPositionX = musicVolume*180f - 105f;
		
		dragSound = false;
		soundButtonPositionX = soundVolume*180f - 105f;
		
		// Set menu state to default state
		menuState = "defaultState";
		
		// Create overlay two for the fade to black effect on menu exit
		overlayTwo = new GameObject("OverlayTwo");
		overlayTwo.AddComponent<GUITexture>();
		overlayTwo.guiTexture.texture = overlayTextureTwo;
		overlayTwo.guiTexture.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		// The exit overlay is never disabled. It stays invisible only through its zero alpha until
		// FadeSceneOut raises it.
		overlayTwo.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.0f);
	}

	// Functions

	// Fade a GUI texture and change its alpha
	IEnumerator FadeGUI(GameObject aGameObject, float start, float end, bool fadeAlpha, bool enable)
	{
		// The texture is enabled or disabled at the start, not after the fade. Update checks the
		// enabled flag, so a screen being faded out stops reacting to input at once.
		aGameObject.guiTexture.enabled = enable;
	
		// If start equals end, neither loop runs and only the enabled flag changes.
		if(start > end)
		{
			// Each frame the value moves by 1.5 times the fixed timestep, so the fade length
			// depends on that setting. At a fixed timestep of 0.02 a fade from 0.5 to 0 takes
			// about 17 frames.
			for (float t=start; t>=end; t-=Time.fixedDeltaTime*1.5f)
			{
				if(fadeAlpha)
				{
					// A GUITexture colour of 0.5 draws the texture unchanged, so 0.5 is the
					// resting brightness and values below it darken the texture.
					aGameObject.guiTexture.color = new Color(t, t, t, t);
				}
				
				else
				{
					aGameObject.guiTexture.color = new Color(t, t, t, 1.5f);
				}
			
				yield return true;
			}
		}
		
		else if(end > start)
		{
			for (float t=start; t<=end; t+=Time.fixedDeltaTime*1.5f)
			{
				if(fadeAlpha)
				{
					aGameObject.guiTexture.color = new Color(t, t, t, t);
				}
				
				else
				{
					aGameObject.guiTexture.color = new Color(t, t, t, 1.5f);
				}
			
				yield return true;
			}
		}
	}
	
	// Fade menu text
	IEnumerator FadeText(float start, float end)
	{
		if(start > end)
		{
			// Text fades out at 5 times the fixed timestep per frame and in at 3 times, so it
			// vanishes faster than it returns.
			for (float t=start; t>=end; t-=Time.fixedDeltaTime*5f)
			{
				textAlpha = t;
			
				yield return true;
			}
		}
		
		else if(end > start)
		{
			for (float t=start; t<=end; t+=Time.fixedDeltaTime*3f)
			{
				textAlpha = t;
			
				yield return true;
			}
		}
	}
	
	// Actions for when the player presses the shop button
	IEnumerator ShopClicked()
	{
		// Fade out text and fade out menu buttons
		StartCoroutine(FadeText(1f, 0f));
		StartCoroutine(FadeGUI(playButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(shopButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(settingsButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(creditsButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(homeButton, 0.5f, 0f, true, false));
		
		// Fade in overlay
		StartCoroutine(FadeGUI(overlay, 0f, 0.35f, true, true));
		
		// Wait for fade to finish
		yield return new WaitForSeconds(0.1f);
		
		// Fade in text and fade in shop display objects
		StartCoroutine(FadeText(0f, 1f));
		StartCoroutine(FadeGUI(redManaButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(redManaPurchaseButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(redManaPurchasedButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(blueManaButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(blueManaPurchaseButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(blueManaPurchasedButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(whiteManaButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(whiteManaPurchaseButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(whiteManaPurchasedButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(smallButton, 0f, 0.5f, true, true));
		
		// Change menu state
		menuState = "shopState";
	}
	
	// Actions for when the player presses the shop closed button
	IEnumerator ShopClosedClicked()
	{
		// Fade out text and fade out shop display objects
		StartCoroutine(FadeText(1f, 0f));
		StartCoroutine(FadeGUI(redManaButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(redManaPurchaseButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(redManaPurchasedButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(blueManaButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(blueManaPurchaseButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(blueManaPurchasedButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(whiteManaButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(whiteManaPurchaseButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(whiteManaPurchasedButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(smallButton, 0.5f, 0f, true, false));
		
		// Fade out overlay
		StartCoroutine(FadeGUI(overlay, 0.35f, 0f, true, false));
		
		// Wait for fade to finish
		yield return new WaitForSeconds(0.1f);
		
		// Fade in text and fade in menu buttons
		StartCoroutine(FadeText(0f, 1f));
		StartCoroutine(FadeGUI(playButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(shopButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(settingsButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(creditsButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(homeButton, 0f, 0.5f, true, true));
		
		// Change menu state
		menuState = "defaultState";
	}
	
	// Actions for when the player presses the settings button
	IEnumerator SettingsClicked()
	{
		// Fade out text and fade out menu buttons, except return to main menu button, which is replaced with settings display objects
		StartCoroutine(FadeText(1f, 0f));
		StartCoroutine(FadeGUI(playButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(shopButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(settingsButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(creditsButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(homeButton, 0.5f, 0f, true, false));
		
		// Fade in overlay
		StartCoroutine(FadeGUI(overlay, 0f, 0.35f, true, true));
		
		// Wait for fade to finish
		yield return new WaitForSeconds(0.1f);
		
		// Fade in text and fade in settings display objects (ternary condition for tutorial checkbox)
		StartCoroutine(FadeText(0f, 1f));
		StartCoroutine(FadeGUI(musicSlider, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(musicSliderButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(soundSlider, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(soundSliderButton, 0f, 0.5f, true, true));
		
		// Only the checkbox texture matching the current tutorial flag is faded in. The other
		// stays disabled, and that is what the tutorial flag follows in Update.
		if(!tutorial)
		{
			StartCoroutine(FadeGUI(tutorialButton, 0f, 0.5f, true, true));
		}
		
		else if(tutorial)
		{
			StartCoroutine(FadeGUI(tutorialButtonChecked, 0f, 0.5f, true, true));
		}
		
		StartCoroutine(FadeGUI(smallButton, 0f, 0.5f, true, true));
		
		// Change menu state
		menuState = "settingsState";
	}
	
	// Actions for when the player presses the settings closed button
	IEnumerator SettingsClosedClicked()
	{
		// Fade out text and fade out settings display objects
		StartCoroutine(FadeText(1f, 0f));
		StartCoroutine(FadeGUI(musicSlider, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(musicSliderButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(soundSlider, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(soundSliderButton, 0.5f, 0f, true, false));
		// Both checkbox textures are faded out because either one may be the visible one.
		StartCoroutine(FadeGUI(tutorialButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(tutorialButtonChecked, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(smallButton, 0.5f, 0f, true, false));
		
		// Fade out overlay
		StartCoroutine(FadeGUI(overlay, 0.35f, 0f, true, false));
		
		// Wait for fade to finish
		yield return new WaitForSeconds(0.1f);
		
		// Fade in text and fade in main menu buttons
		StartCoroutine(FadeText(0f, 1f));
		StartCoroutine(FadeGUI(playButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(shopButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(settingsButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(creditsButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(homeButton, 0f, 0.5f, true, true));
		
		// Change menu state
		menuState = "defaultState";
	}
	
	// Actions for when the player presses the credits button
	IEnumerator CreditsClicked()
	{
		// Fade out text and fade out menu buttons, except return to main menu button, which is replaced with credits display objects
		StartCoroutine(FadeText(1f, 0f));
		StartCoroutine(FadeGUI(playButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(shopButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(settingsButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(creditsButton, 0.5f, 0f, true, false));
		StartCoroutine(FadeGUI(homeButton, 0.5f, 0f, true, false));
		
		// Fade in overlay
		StartCoroutine(FadeGUI(overlay, 0f, 0.35f, true, true));
		
		// Wait for fade to finish
		yield return new WaitForSeconds(0.1f);
		
		// Fade in text and fade in credits display objects
		StartCoroutine(FadeText(0f, 1f));
		StartCoroutine(FadeGUI(smallButton, 0f, 0.5f, true, true));
		
		// Change menu state
		menuState = "creditsState";
	}
	
	// Actions for when the player presses the credits closed button
	IEnumerator CreditsClosedClicked()
	{
		// Fade out text and fade out credits display objects
		StartCoroutine(FadeText(1f, 0f));
		StartCoroutine(FadeGUI(smallButton, 0.5f, 0f, true, false));
		
		// Fade out overlay
		StartCoroutine(FadeGUI(overlay, 0.35f, 0f, true, false));
		
		// Wait for fade to finish
		yield return new WaitForSeconds(0.1f);
		
		// Fade in text and fade in menu buttons
		StartCoroutine(FadeText(0f, 1f));
		StartCoroutine(FadeGUI(playButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(shopButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(settingsButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(creditsButton, 0f, 0.5f, true, true));
		StartCoroutine(FadeGUI(homeButton, 0f, 0.5f, true, true));
		
		// Change menu state
		menuState = "defaultState";
	}
	
	// Actions for when the player presses the home button
	IEnumerator HomeClicked()
	{
		// Open the homepage in a new browser window
		Application.ExternalEval("window.open('http://www.studio-home.example','_blank')");
		
		// Yields once so the method fits the StartCoroutine pattern used for the other buttons.
		yield return true;
	}
	
	// Actions for when the player tries to drag the music slider button
	private void ChangeMusicSlider()
	{
		// Boundaries for position
		if((musicButtonPositionX >= -105 && musicButtonPositionX <= 75))
		{
			// Set position for button and its GUI texture to mouse position
			musicButtonPositionX = Input.mousePosition.x - Screen.width/2f - 15;
		}
		
		// Boundaries for position
		if(musicButtonPositionX < -105)
		{
			musicButtonPositionX = -105;
		}
		
		// Boundaries for position
		if(musicButtonPositionX > 75)
		{
			musicButtonPositionX = 75;
		}

		// Calculate the music volume with the help of the percentage dragged
		musicVolume = (musicButtonPositionX + 15 + 90)/180;

		// Set music source to volume
		audio1.volume = 0.8f*musicVolume;
		
		// Send new volume level back to singleton
		globals.SetMusicVolume(musicVolume);
	}
	
	// Actions for when the player tries to drag the sound slider button
	private void ChangeSoundSlider()
	{
		// Boundaries for position
		if((soundButtonPositionX >= -105 && soundButtonPositionX <= 75))
		{
			// Set position for button and its GUI texture to mouse position
			soundButtonPositionX = Input.mousePosition.x - Screen.width/2f - 15;
		}
		
		// Boundaries for position
		if(soundButtonPositionX < -105)
		{
			soundButtonPositionX = -105;
		}
		
		// Boundaries for position
		if(soundButtonPositionX > 75)
		{
			soundButtonPositionX = 75;
		}
		
		// Calculate the sound volume with the help of the percentage dragged
		soundVolume = (soundButtonPositionX + 15 + 90)/180;

		// Set sound source to 90 percent of the volume, as at start
		audio2.volume = 0.9f*soundVolume;
		
		// Send new volume level back to singleton
		globals.SetSoundVolume(soundVolume);
	}

	// Actions for when the player presses one of the purchase buttons
	private void PurchaseMana(string manaType)
	{
		// Depending on the name of the mana type, do the corresponding action
		if(manaType == "Red")
		{
			// Mana is only deducted when the balance covers the price, so the balance never goes
			// below zero here. The prices 20, 100 and 500 must match the labels drawn in OnGUI.
			if(globals.GetMana() >= 20)
			{
				// Remove mana and add to power up inventory
				globals.SetMana(globals.GetMana() - 20);
				globals.SetRedMana(globals.GetRedMana() + 1);
			}
		}
	
		else if(manaType == "Blue")
		{
			if(globals.GetMana() >= 100)
			{
				// Remove mana and add to power up inventory
				globals.SetMana(globals.GetMana() - 100);
				globals.SetBlueMana(globals.GetBlueMana() + 1);
			}
		}
		
		else if(manaType == "White")
		{
			if(globals.GetMana() >= 500)
			{
				// Remove mana and add to power up inventory
				globals.SetMana(globals.GetMana() - 500);
				globals.SetWhiteMana(globals.GetWhiteMana() + 1);
			}
		}
	}

	// UPDATE IS CALLED ONCE PER FRAME
	private void Update ()
	{
		// Set each GUI texture position and size
		playButton.transform.position = new Vector3(0.5f, 0.5f, 50f); // Set position to light layer
		playButton.guiTexture.pixelInset = new Rect(-114, 50, 225, 50);
		
		shopButton.transform.position = new Vector3(0.5f, 0.5f, 50f); // Set position to light layer
		shopButton.guiTexture.pixelInset = new Rect(-114, -20, 225, 50);
		
		settingsButton.transform.position = new Vector3(0.5f, 0.5f, 50f); // Set position to light layer
		settingsButton.guiTexture.pixelInset = new Rect(-114, -90, 225, 50);
		
		creditsButton.transform.position = new Vector3(1f, 0, 50f); // Set position to light layer
		creditsButton.guiTexture.pixelInset = new Rect(-75, 20, 55, 55);
		
		homeButton.transform.position = new Vector3(1f, 0, 50f); // Set position to light layer
		homeButton.guiTexture.pixelInset = new Rect(-140, 20, 55, 55);
		
		musicSlider.transform.position = new Vector3(0.5f, 0.5f, 50f); // Set position to light layer
		musicSlider.guiTexture.pixelInset = new Rect(-108, 80, 216, 18);
		
		musicSliderButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		// The knob sits at z 51, one above the slider track at 50, so it draws over the track.
		musicSliderButton.guiTexture.pixelInset = new Rect(musicButtonPositionX, 62, 30, 54);
		
		soundSlider.transform.position = new Vector3(0.5f, 0.5f, 50f); // Set position to light layer
		soundSlider.guiTexture.pixelInset = new Rect(-108, -40, 216, 18);
		
		soundSliderButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		soundSliderButton.guiTexture.pixelInset = new Rect(soundButtonPositionX, -58, 30, 54);
		
		tutorialButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		tutorialButton.guiTexture.pixelInset = new Rect(-13, -160, 26, 26);
		
		// The checked box is at z 52, above the unchecked one. Only one of the two is enabled at a
		// time.
		tutorialButtonChecked.transform.position = new Vector3(0.5f, 0.5f, 52f); // Set position to light layer
		tutorialButtonChecked.guiTexture.pixelInset = new Rect(-13, -161, 30, 30);
		
		redManaButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		redManaButton.guiTexture.pixelInset = new Rect(-110, 115, 50, 50);
		
		redManaPurchaseButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		redManaPurchaseButton.guiTexture.pixelInset = new Rect(60, 123, 32, 32);
		
		redManaPurchasedButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		redManaPurchasedButton.guiTexture.pixelInset = new Rect(120, 115, 50, 50);
		
		blueManaButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		blueManaButton.guiTexture.pixelInset = new Rect(-110, -5, 50, 50);
		
		blueManaPurchaseButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		blueManaPurchaseButton.guiTexture.pixelInset = new Rect(60, 3, 32, 32);
		
		blueManaPurchasedButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		blueManaPurchasedButton.guiTexture.pixelInset = new Rect(120, -5, 50, 50);
		
		whiteManaButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		whiteManaButton.guiTexture.pixelInset = new Rect(-110, -125, 50, 50);
		
		whiteManaPurchaseButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		whiteManaPurchaseButton.guiTexture.pixelInset = new Rect(60, -118, 32, 32);
		
		whiteManaPurchasedButton.transform.position = new Vector3(0.5f, 0.5f, 51f); // Set position to light layer
		whiteManaPurchasedButton.guiTexture.pixelInset = new Rect(120, -125, 50, 50);
		
		smallButton.transform.position = new Vector3(0.5f, 0.5f, 50f); // Set position to light layer
		smallButton.guiTexture.pixelInset = new Rect(180, -280, 50, 50);
		
		overlay.transform.position = new Vector3(0.5f, 0.5f, 40f); // Set position to fade layer
		overlay.guiTexture.pixelInset = new Rect(-250, -300, 500, 600);

		// Defines what happens for the default menu state
		if(menuState == "defaultState")
		{
			// Condition for play button
			if (playButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && playButton.guiTexture.enabled == true && hoverPlay == false)
			{
				hoverPlay = true;
				StartCoroutine(FadeGUI(playButton, .5f, .25f, false, true));
			}
			
			else if (playButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && playButton.guiTexture.enabled == true && hoverPlay == true)
			{
				StartCoroutine(FadeGUI(playButton, .25f, .5f, false, true));
				hoverPlay = false;
			}
			
			// GetMouseButton is true on every frame the button is held, so the button is disabled at once.
			if (playButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && playButton.guiTexture.enabled == true && Input.GetMouseButton (0))
			{
				playButton.guiTexture.enabled = false;
				StartCoroutine(FadeSceneOut());
			}
			
			// Condition for shop button
			if (shopButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && shopButton.guiTexture.enabled == true && hoverShop == false)
			{
				hoverShop = true;
				StartCoroutine(FadeGUI(shopButton, .5f, .25f, false, true));
			}
			
			else if (shopButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && shopButton.guiTexture.enabled == true && hoverShop == true)
			{
				StartCoroutine(FadeGUI(shopButton, .25f, .5f, false, true));
				hoverShop = false;
			}
			
			if (shopButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && shopButton.guiTexture.enabled == true && Input.GetMouseButton (0))
			{
				StartCoroutine(ShopClicked());
			}
			
			// Condition for settings button
			if (settingsButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && settingsButton.guiTexture.enabled == true && hoverSettings == false)
			{
				hoverSettings = true;
				StartCoroutine(FadeGUI(settingsButton, .5f, .25f, false, true));
			}
			
			else if (settingsButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && settingsButton.guiTexture.enabled == true && hoverSettings == true)
			{
				StartCoroutine(FadeGUI(settingsButton, .25f, .5f, false, true));
				hoverSettings = false;
			}
			
			if (settingsButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && settingsButton.guiTexture.enabled == true && Input.GetMouseButton (0))
			{
				StartCoroutine(SettingsClicked());
			}

			// Condition for credits button
			if (creditsButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && creditsButton.guiTexture.enabled == true && hoverCredits == false)
			{
				hoverCredits = true;
				StartCoroutine(FadeGUI(creditsButton, .5f, .25f, false, true));
			}
			
			else if (creditsButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && creditsButton.guiTexture.enabled == true && hoverCredits == true)
			{
				StartCoroutine(FadeGUI(creditsButton, .25f, .5f, false, true));
				hoverCredits = false;
			}
			
			if (creditsButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && creditsButton.guiTexture.enabled == true && Input.GetMouseButton (0))
			{
				StartCoroutine(CreditsClicked());
			}
			
			// Condition for home button
			if (homeButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && homeButton.guiTexture.enabled == true && hoverHome == false)
			{
				hoverHome = true;
				StartCoroutine(FadeGUI(homeButton, .5f, .25f, false, true));
			}
			
			else if (homeButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && homeButton.guiTexture.enabled == true && hoverHome == true)
			{
				StartCoroutine(FadeGUI(homeButton, .25f, .5f, false, true));
				hoverHome = false;
			}
			
			// GetMouseButtonDown fires once per press, so holding the button does not open
			// repeated windows.
			if (homeButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && homeButton.guiTexture.enabled == true && Input.GetMouseButtonDown(0))
			{
				StartCoroutine(HomeClicked());
			}
		}
		
		// Defines what happens for the settings menu state
		if(menuState == "settingsState")
		{
			// Condition for music slider button
			if(musicSliderButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && musicSliderButton.guiTexture.enabled == true && hoverMusic == false)
			{
				hoverMusic = true;
				StartCoroutine(FadeGUI(musicSliderButton, .5f, .25f, false, true));	
			}
			
			else if(musicSliderButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && musicSliderButton.guiTexture.enabled == true && hoverMusic == true)
			{
				StartCoroutine(FadeGUI(musicSliderButton, .25f, .5f, false, true));	
				hoverMusic = false;
			}
			
			// Drag is turned on here
			if(musicSliderButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && musicSliderButton.guiTexture.enabled == true && Input.GetMouseButtonDown(0))
			{
				// Dragging starts only when the press lands on the knob. After that it continues
				// every frame until release, even if the cursor leaves the knob.
				dragMusic = true;
			}
			
			// Drag is calculated here
			if(dragMusic == true)
			{
				ChangeMusicSlider();
			}
			
			// Drag is turned off here
			if(Input.GetMouseButtonUp(0) && dragMusic == true)
			{
				dragMusic = false;
			}
			
			// Condition for sound slider button
			if(soundSliderButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && soundSliderButton.guiTexture.enabled == true && hoverSound == false)
			{
				hoverSound = true;
				StartCoroutine(FadeGUI(soundSliderButton, .5f, .25f, false, true));	
			}
			
			else if(soundSliderButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && soundSliderButton.guiTexture.enabled == true && hoverSound == true)
			{
				StartCoroutine(FadeGUI(soundSliderButton, .25f, .5f, false, true));	
				hoverSound = false;
			}
			
			// Drag is turned on here
			if(soundSliderButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && soundSliderButton.guiTexture.enabled == true && Input.GetMouseButtonDown(0))
			{
				dragSound = true;
			}
			
			// Drag is calculated here
			if(dragSound == true)
			{
				ChangeSoundSlider();
			}
			
			// Drag is turned off here
			if(Input.GetMouseButtonUp(0) && dragSound == true)
			{
				dragSound = false;
			}
			
			// Condition for tutorial button
			if(tutorialButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && tutorialButton.guiTexture.enabled == true && hoverTutorial == false)
			{
				hoverTutorial = true;
				tutorialButton.guiTexture.color = new Color(0.25f, 0.25f, 0.25f, 0.5f);
			}
			
			else if(tutorialButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && tutorialButton.guiTexture.enabled == true && hoverTutorial == true)
			{
				tutorialButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				hoverTutorial = false;
			}
			
			// GetMouseButtonDown fires once per press, so one click toggles the box exactly once.
			if(tutorialButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && tutorialButton.guiTexture.enabled == true && tutorial == false && Input.GetMouseButtonDown(0))
			{
				tutorialButtonChecked.guiTexture.enabled = true;
				tutorialButtonChecked.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				tutorialButton.guiTexture.enabled = false;
				globals.SetShowTutorial(true);
			}
			
			// Condition for tutorial button checked
			if(tutorialButtonChecked.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && tutorialButtonChecked.guiTexture.enabled == true && hoverTutorialChecked == false)
			{
				hoverTutorialChecked = true;
				tutorialButtonChecked.guiTexture.color = new Color(0.25f, 0.25f, 0.25f, 0.5f);
			}
			
			else if(tutorialButtonChecked.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && tutorialButtonChecked.guiTexture.enabled == true && hoverTutorialChecked == true)
			{
				tutorialButtonChecked.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				hoverTutorialChecked = false;
			}
			
			// The tutorial flag is still unchanged at this point in the frame. So a click that
			// just checked the box cannot also uncheck it in the same frame. The flag is updated
			// only after both click checks below.
			if(tutorialButtonChecked.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && tutorialButtonChecked.guiTexture.enabled == true && tutorial == true && Input.GetMouseButtonDown(0))
			{
				tutorialButton.guiTexture.enabled = true;
				tutorialButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				tutorialButtonChecked.guiTexture.enabled = false;
				globals.SetShowTutorial(false);
			}
			
			// The tutorial flag follows whichever checkbox texture is visible. This keeps the flag
			// and the click conditions above in agreement on the next frame.
			if(tutorialButtonChecked.guiTexture.enabled == true)
			{
				tutorial = true;
			}
			
			else if(tutorialButton.guiTexture.enabled == true)
			{
				tutorial = false;
			}
			
			// Condition for small button
			if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && smallButton.guiTexture.enabled == true && hoverSmallButton == false)
			{
				hoverSmallButton = true;
				StartCoroutine(FadeGUI(smallButton, .5f, .25f, false, true));
			}
			
			else if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && smallButton.guiTexture.enabled == true && hoverSmallButton == true)
			{
				StartCoroutine(FadeGUI(smallButton, .25f, .5f, false, true));
				hoverSmallButton = false;
			}
			
			if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && smallButton.guiTexture.enabled == true && Input.GetMouseButton(0))
			{
				StartCoroutine(SettingsClosedClicked());
			}
		}
		
		// Defines what happens for the shop menu state
		if(menuState == "shopState")
		{
			// Condition for red mana purchase button
			if(redManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && redManaPurchaseButton.guiTexture.enabled == true)
			{
				redManaPurchaseButton.guiTexture.color = new Color(0.25f, 0.25f, 0.25f, 0.5f);
			}
			
			else if(redManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && redManaPurchaseButton.guiTexture.enabled == true)
			{
				redManaPurchaseButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			}
			
			// Purchases use GetMouseButtonDown, so each click buys at most one item.
			if(redManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && redManaPurchaseButton.guiTexture.enabled == true && Input.GetMouseButtonDown(0))
			{
				PurchaseMana("Red");
			}
			
			// Condition for blue mana purchase button
			if(blueManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && blueManaPurchaseButton.guiTexture.enabled == true)
			{
				blueManaPurchaseButton.guiTexture.color = new Color(0.25f, 0.25f, 0.25f, 0.5f);
			}
			
			else if(blueManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && blueManaPurchaseButton.guiTexture.enabled == true)
			{
				blueManaPurchaseButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			}
			
			if(blueManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && blueManaPurchaseButton.guiTexture.enabled == true && Input.GetMouseButtonDown(0))
			{
				PurchaseMana("Blue");
			}
			
			// Condition for white mana purchase button
			if(whiteManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && whiteManaPurchaseButton.guiTexture.enabled == true)
			{
				whiteManaPurchaseButton.guiTexture.color = new Color(0.25f, 0.25f, 0.25f, 0.5f);
			}
			
			else if(whiteManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && whiteManaPurchaseButton.guiTexture.enabled == true)
			{
				whiteManaPurchaseButton.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			}
			
			if(whiteManaPurchaseButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && whiteManaPurchaseButton.guiTexture.enabled == true && Input.GetMouseButtonDown(0))
			{
				PurchaseMana("White");
			}
			
			// Condition for small button
			if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && smallButton.guiTexture.enabled == true && hoverSmallButton == false)
			{
				hoverSmallButton = true;
				StartCoroutine(FadeGUI(smallButton, .5f, .25f, false, true));
			}
			
			else if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && smallButton.guiTexture.enabled == true && hoverSmallButton == true)
			{
				StartCoroutine(FadeGUI(smallButton, .25f, .5f, false, true));
				hoverSmallButton = false;
			}
			
			if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && smallButton.guiTexture.enabled == true && Input.GetMouseButton(0))
			{
				StartCoroutine(ShopClosedClicked());
			}
		}
		
		// Defines what happens for the credits menu state
		if(menuState == "creditsState")
		{
			// Condition for small button
			if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && smallButton.guiTexture.enabled == true && hoverSmallButton == false)
			{
				hoverSmallButton = true;
				StartCoroutine(FadeGUI(smallButton, .5f, .25f, false, true));
			}
			
			else if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == false && smallButton.guiTexture.enabled == true && hoverSmallButton == true)
			{
				StartCoroutine(FadeGUI(smallButton, .25f, .5f, false, true));
				hoverSmallButton = false;
			}
			
			if(smallButton.guiTexture.HitTest(Input.mousePosition, Camera.main) == true && smallButton.guiTexture.enabled == true && Input.GetMouseButton(0))
			{
				StartCoroutine(CreditsClosedClicked());
			}
		}
	}
	
	IEnumerator FadeSceneOut()
	{
		// The exit overlay is placed at z 100, above every other texture, and widened to 2000
		// pixels so it covers the screen.
		overlayTwo.transform.position = new Vector3(0.5f, 0.5f, 100f); // Set position to fade layer
		overlayTwo.guiTexture.pixelInset = new Rect(-600, -300, 2000, 600);
		
		// One frame passes with the new placement before the alpha starts rising.
		yield return true;
		
		// Alpha rises by 0.02 per frame, about 50 frames. The text fades out by the same amount,
		// and the scene loads only once the overlay is fully opaque.
		for (float t=0; t<1f; t+=0.02f)
		{
		overlayTwo.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, t);
		textAlpha = 1f - t;
		
		yield return true;
		}
		
		// Requires a scene named "GameScene" in the build settings.
		Application.LoadLevel("GameScene");
	}
	
	// This function is called for rendering the GUI
	private void OnGUI()
	{
		// Set GUI skin to desired GUI skin
		GUI.skin = skin;
		// These skin changes modify the shared GUISkin asset itself. Each state block below sets
		// size and alignment again before drawing.
		skin.label.alignment = TextAnchor.MiddleCenter;
		skin.label.fontSize = 24;
		GUI.color = new Color(1f, 1f, 1f, textAlpha);
		
		if(menuState == "defaultState")
		{
			// Every label uses a 960 by 600 rect with centred text. The x and y values shift the
			// text's centre from the middle of that area.
			GUI.Label (new Rect(0, -75, 960, 600), "Play");
			GUI.Label (new Rect(0, -5, 960, 600), "Shop");
			GUI.Label (new Rect(0, 64, 960, 600), "Settings");
			GUI.Label (new Rect(432, 254, 960, 600), "?");
		}
		
		else if(menuState == "shopState")
		{
			skin.label.alignment = TextAnchor.MiddleCenter;
			skin.label.fontSize = 24;
			GUI.Label (new Rect(0, -250, 960, 600), "Shop");
			GUI.Label (new Rect(206, 257, 960, 600), "X");
			skin.label.fontSize = 14;
			GUI.Label (new Rect(0, -140, 960, 600), "20");
			GUI.Label (new Rect(0, -20, 960, 600), "100");
			GUI.Label (new Rect(0, 100, 960, 600), "500");
			skin.label.fontSize = 14;
			GUI.Label (new Rect(-180, -140, 960, 600), "Turbo Power");
			GUI.Label (new Rect(-180, -20, 960, 600), "Mana Magnet");
			GUI.Label (new Rect(-180, 100, 960, 600), "Invincibility");
			// The shop counts and the mana balance are read from Global every GUI pass, so
			// purchases show up immediately.
			GUI.Label (new Rect(145, -140, 960, 600), globals.GetRedMana().ToString());
			GUI.Label (new Rect(145, -20, 960, 600), globals.GetBlueMana().ToString());
			GUI.Label (new Rect(145, 100, 960, 600), globals.GetWhiteMana().ToString());
			GUI.Label (new Rect(0, 162, 960, 600), "Mana");
			skin.label.fontSize = 20;
			GUI.Label (new Rect(0, 192, 960, 600), globals.GetMana().ToString());
		}
		
		else if(menuState == "settingsState")
		{
			skin.label.alignment = TextAnchor.MiddleCenter;
			skin.label.fontSize = 24;
			GUI.Label (new Rect(0, -250, 960, 600), "Settings");
			GUI.Label (new Rect(206, 257, 960, 600), "X");
			skin.label.fontSize = 14;
			GUI.Label (new Rect(0, -140, 960, 600), "Music Volume");
			GUI.Label (new Rect(0, -20, 960, 600), "Sound Volume");
			GUI.Label (new Rect(0, 100, 960, 600), "Tutorial");
			
		}
		
		else if(menuState == "creditsState")
		{
			skin.label.alignment = TextAnchor.MiddleCenter;
			skin.label.fontSize = 24;
			GUI.Label (new Rect(0, -250, 960, 600), "Credits");
			GUI.Label (new Rect(206, 257, 960, 600), "X");
			skin.label.fontSize = 14;
			GUI.Label (new Rect(0, -140, 960, 600), "A Game By");
			skin.label.fontSize = 10;
			GUI.Label (new Rect(0, -120, 960, 600), "Jane Doe");
			skin.label.fontSize = 14;
			GUI.Label (new Rect(-120, -80, 960, 600), "Graphics");
			skin.label.fontSize = 10;
			GUI.Label (new Rect(-120, -60, 960, 600), "Unity Asset Store - Artist One");
			GUI.Label (new Rect(-120, -45, 960, 600), "(Dokebimusa - Ghost Warrior)");
			GUI.Label (new Rect(-120, -30, 960, 600), "OpenGameArt.com - Artist Two");
			GUI.Label (new Rect(-120, -15, 960, 600), "(RPG GUI construction kit v1.0)");
			GUI.Label (new Rect(-120, 0, 960, 600), "(creativecommons.org/licenses/by/3.0/)");
			GUI.Label (new Rect(-120, 15, 960, 600), "Jane Doe");
			GUI.Label (new Rect(-120, 30, 960, 600), "(RPG GUI construction kit v1.0 with changes)");
			GUI.Label (new Rect(-120, 45, 960, 600), "(creativecommons.org/licenses/by/3.0/)");
			skin.label.fontSize = 14;
			GUI.Label (new Rect(120, -80, 960, 600), "Music");
			skin.label.fontSize = 10;
			GUI.Label (new Rect(120, -60, 960, 600), "John Roe / Artist Three");
			GUI.Label (new Rect(120, -45, 960, 600), "(Snowfall)");
			GUI.Label (new Rect(120, -30, 960, 600), "(creativecommons.org/licenses/by/3.0/)");
			GUI.Label (new Rect(120, -15, 960, 600), "http://www.freesfx.co.uk");
			GUI.Label (new Rect(120, 0, 960, 600), "http://www.composer-site.example");
			GUI.Label (new Rect(120, 15, 960, 600), "(Shenandoah)");
			GUI.Label (new Rect(120, 30, 960, 600), "http://www.freesfx.co.uk");
			GUI.Label (new Rect(120, 45, 960, 600), "http://www.freesfx.co.uk/users/artist4");
			GUI.Label (new Rect(120, 60, 960, 600), "(At First)");
			skin.label.fontSize = 14;
			GUI.Label (new Rect(0, 90, 960, 600), "Sounds");
			skin.label.fontSize = 10;
			GUI.Label (new Rect(0, 110, 960, 600), "http://www.freesfx.co.uk");
			GUI.Label (new Rect(0, 125, 960, 600), "http://www.opengameart.org");
			GUI.Label (new Rect(0, 140, 960, 600), "http://www..freesound.org");
			// The quote is left-aligned. The alignment is restored to centred right after, and the
			// version label depends on that.
			skin.label.alignment = TextAnchor.MiddleLeft;
			skin.label.fontSize = 12;
			GUI.Label (new Rect(355, 195, 960, 600), "\"There should always be at least one dream.\nOne dream to fight for. One dream to run for.\nSo I hope you run, ever run.\"");
			skin.label.alignment = TextAnchor.MiddleCenter;
			skin.label.fontSize = 10;
			GUI.Label (new Rect(0, 285, 960, 600), "v1.00");
		}
	}
}
