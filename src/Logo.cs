/*
 * Shows a studio splash with a loading percentage. It loads the Intro scene once at least two
 * seconds have passed and both Intro and Menu can be loaded from the stream.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{
	public GUISkin skin;
	public Texture logoTexture; // assigns texture
	private GameObject logo; // create the texture object
	
	private float timer;
	private bool load;
	
	// Use this for initialization
	void Start ()
	{
		// create the logo 
		logo = new GameObject("Play Button");
		logo.AddComponent<GUITexture>();
		logo.guiTexture.texture = logoTexture;
		
		logo.transform.localScale = new Vector3(0, 0, 0);
		
		timer = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		// Position and inset are reapplied every frame; with zero scale, this inset sets the
		// texture's size.
		logo.transform.position = new Vector3(0.5f, 0.5f, 1f);
		logo.guiTexture.pixelInset = new Rect(22, 56, 86, 55);
		
		timer += Time.deltaTime;
		
		if (timer > 2 && load == false)
		{
			if (Application.CanStreamedLevelBeLoaded("Intro") && Application.CanStreamedLevelBeLoaded("Menu"))
			{
				// The flag is set before loading so the level load is requested only once.
				load = true;
				Application.LoadLevel("Intro");
			}
		}
	}
	
	void OnGUI()
	{
		GUI.skin = skin; // assigns the gui skin
		skin.label.alignment = TextAnchor.MiddleRight;
		
		GUI.color = new Color(255, 255, 255, 0.85f);
		skin.label.fontSize = 50;
		
		GUI.Label(new Rect(-350, 10, 960, 600), "PIXEL \n FORGE STUDIO");
		
		skin.label.alignment = TextAnchor.MiddleCenter;
		
		skin.label.fontSize = 25;
		GUI.Label(new Rect(0, 200, 960, 600), "loading");
		// Only Menu's progress is shown, truncated to a whole percent; for example, 0.437 shows
		// 43%.
		GUI.Label(new Rect(0, 230, 960, 600), "" + (int) (Application.GetStreamProgressForLevel("Menu") * 100) + "%");
	}
}
