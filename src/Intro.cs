/*
 * Plays the intro cinematic, timed entirely by the playback position of the attached audio clip.
 * FixedUpdate checks audio.time against fixed windows to switch between six cameras, move them,
 * turn the player and launch TheForce along a list of waypoints that it steers toward. Near the
 * end the game logo fades in with a "click to continue" prompt, and the S key or a click loads the
 * Menu scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class Intro : MonoBehaviour
{
	public GUISkin skin;
	public Texture gameLogoTexture; // assigns texture
	private GameObject gameLogo; // create the texture object
	
	// camera scenes
	public Camera camera01;
	public Camera camera02;
	public Camera camera03;
	public Camera camera04;
	public Camera camera05;
	public Camera camera06;
	
	private GameObject player;
	private GameObject force;	
	
	private List<Vector3> waypoints;
	private int currentWaypoint;
	private GameObject target;
	private float distanceToReach = 10f;
	private bool start;
	private bool targetReached;
	private bool last;
	
	private GameObject blackFade;
	
	private bool textFade;
	private float textTimer;
	
	private float timer;

	
	// Use this for initialization
	void Start ()
	{
		// create the game logo object
		gameLogo = new GameObject("Game Logo");
		gameLogo.AddComponent<GUITexture>();
		gameLogo.guiTexture.texture = gameLogoTexture;		
		// With zero scale, the GUITexture's on-screen size comes only from pixelInset, which is
		// set once the end screen starts.
		gameLogo.transform.localScale = new Vector3(0, 0, 0);
		
		// load the playerobject
		player = GameObject.Find("Player");
		
		// load the force object
		force = GameObject.Find("TheForce");
		// The force starts on the first waypoint, so the first check in FixedUpdate finds it
		// within reach at once and moves the target on to the second.
		force.transform.position = new Vector3(-1.980223f, 28.51189f, 7.792915f);
				
		// set the waypoints
		waypoints = new List<Vector3>();
		waypoints.Add(new Vector3(-1.980223f, 28.51189f, 7.792915f));
		waypoints.Add(new Vector3(-15.39786f, 15.34528f, 69.0619f));
		waypoints.Add(new Vector3(17.04106f, 8.276466f, 74.87173f));
		waypoints.Add(new Vector3(-0.2326202f, 7.276466f, 106.9227f));
		waypoints.Add(new Vector3(-17.5f, 6.1f, 132.5f));
		
		// waypoint target
		target = new GameObject("Target");
		
		// find the blackfade object
		blackFade = GameObject.Find("BlackFade");
		
		// set the offs for the cameras
		camera01.enabled = false;
		// All cameras start disabled with their listeners off; FixedUpdate enables them one by one
		// as the audio reaches each scene.
		camera01.GetComponent<AudioListener>().enabled = false;
		
		camera02.enabled = false;
		camera02.GetComponent<AudioListener>().enabled = false;
		
		camera03.enabled = false;
		camera03.GetComponent<AudioListener>().enabled = false;
		
		camera04.enabled = false;
		camera04.GetComponent<AudioListener>().enabled = false;
		
		camera05.enabled = false;
		camera05.GetComponent<AudioListener>().enabled = false;
		
		camera06.enabled = false;
		camera06.GetComponent<AudioListener>().enabled = false;
		
		// play the audio file of the intro
		audio.Play();
	}
	
	public void StartForce()
	{
		// The count check prevents indexing an empty list; currentWaypoint is still 0 on the first
		// call.
		if (waypoints.Count > 0)
		{
			target.transform.position = waypoints[currentWaypoint];
			start = true;
		}
	}
	
	private void NextWaypoint()
	{
		targetReached = false;
		
		// At the last waypoint the target stays put, so the force keeps circling it until another
		// point is appended.
		if (currentWaypoint < waypoints.Count - 1)
		{
			currentWaypoint += 1;
			target.transform.position = waypoints[currentWaypoint];
		}
	}

	// FixedUpdate is called once per physics step
	void FixedUpdate ()
	{
		if (start)
		{
			// Within 10 units the target moves to the next waypoint. The force then turns
			// gradually toward it with Slerp while always flying forward at 24.9 units per second,
			// so it arcs rather than snapping onto each point.
			if (Vector3.Distance(force.transform.position, target.transform.position) < distanceToReach && !targetReached)
			{
				targetReached = true;
				NextWaypoint();
			}
			
			Quaternion rotation = Quaternion.LookRotation(target.transform.position - force.transform.position);
       		force.transform.rotation = Quaternion.Slerp(force.transform.rotation, rotation, Time.fixedDeltaTime * 1.75f);
			
			force.transform.Translate(Vector3.forward * Time.fixedDeltaTime * 24.9f);
		}
		
		// start scene 1
		if (audio.time > 0 && camera01.enabled == false && audio.time < 5.325f)
		{
			// audio.time is 0 before playback advances, so scene 1 and its fade begin on the first
			// step past 0. Enabling camera01 keeps this from repeating.
			blackFade.GetComponent<FadeInOutScript>().FadeInOut(3,1);
			camera01.enabled = true;
		}
		
		// force camera
		if (audio.time < 5.325f)
		{
			camera01.transform.Translate(Vector3.up * Time.fixedDeltaTime * 0.8f);
		}
		
		if (audio.time > 5.325f && audio.time < 11.9f)
		{
			camera01.enabled = false;
			camera02.enabled = true; // start scene 2
			
			// force camera
			camera02.transform.Translate(Vector3.right * Time.fixedDeltaTime * 1f);
		}
		
		if (audio.time > 11.9f && audio.time < 17.55f)
		{
			camera02.enabled = false;
			camera03.enabled = true; // start scene 3
			
			// gravestone camera
			camera03.transform.Translate(Vector3.left * Time.fixedDeltaTime * 0.5f);
			camera03.transform.Translate(Vector3.up * Time.fixedDeltaTime * 0.5f);
			camera03.transform.LookAt(GameObject.Find("Gravestone03").transform.position);
		}
		
		if (audio.time > 16.4f && audio.time < 17.2f)
		{
			player.transform.RotateAround(Vector3.up, -1.75f * Time.fixedDeltaTime);
		}
		
		// This triggers once, just after the player's turn in scene 3 ends.
		if (audio.time > 17.25f && !start)
		{
			StartForce();
		}
		
		if (audio.time > 17.55f && audio.time < 23.3f)
		{
			camera03.enabled = false;
			camera04.enabled = true; // start scene 4
			
			// followup camera
			camera04.transform.Translate(Vector3.up * Time.fixedDeltaTime * 0.7f);
			camera04.transform.LookAt(GameObject.Find("TheForce").transform.position);
		}
		
		// The windows share boundaries, so each block disables the previous camera as its own
		// opens; the scenes run 1, 2, 3, 4, 6 and then 5.
		if (audio.time > 23.3f && audio.time < 29.9f)
		{
			camera04.enabled = false;
			camera06.enabled = true; // start scene 6
			
			// zoom to hero monument
			camera06.transform.Translate(Vector3.down * Time.fixedDeltaTime * 0.5f);
		}
		
		if (audio.time > 29.9f && audio.time < 40.5f)
		{
			camera06.enabled = false;
			camera05.enabled = true; // start scene 5
			
			// zoom 
			camera05.transform.Translate(Vector3.right * Time.fixedDeltaTime * 0.2f);
			camera05.transform.Translate(Vector3.up * Time.fixedDeltaTime * 0.2f);
		}
		
		
		if (audio.time > 31 && audio.time < 32)
		{
			player.transform.RotateAround(Vector3.up, 2.75f * Time.fixedDeltaTime);
		}
		
		// The point is appended once and lies far from the others, so after the fifth point the
		// force heads off toward it instead of circling.
		if (audio.time > 31 && !last)
		{
			last = true;
			waypoints.Add(new Vector3(50,60,300));
		}
		
		if (textFade)
		{
			// Dividing by 3 makes textTimer reach 1 after three seconds, so the logo alpha rises
			// from 0 to full over that time.
			textTimer += Time.fixedDeltaTime/3;
		}
		
		// auto fire
		if (audio.time > 36.5f || !audio.isPlaying)
		{
			// The end screen also appears if the clip stops before 36.5 seconds.
			textFade = true;
			
			gameLogo.transform.position = new Vector3(0.5f, 0.5f, 1f);
			gameLogo.guiTexture.pixelInset = new Rect(-205, -25, 400, 112);
				
			if (textTimer < 1)
			{
				gameLogo.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 1f * textTimer);
			}
			else
			{
				gameLogo.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 1f);
			}
			
			// click to leave
			if (Input.GetKey(KeyCode.S) || Input.GetMouseButton(0))
			{
				// Only this branch accepts a mouse click; S works at any time through the skip
				// check below.
				Application.LoadLevel("Menu");
			}
		}
		
		
		// skip
		if (Input.GetKey(KeyCode.S))
		{
			Application.LoadLevel("Menu");
		}
	}
	
	void OnGUI()
	{
		GUI.skin = skin; // assigns the gui skin
		skin.label.alignment = TextAnchor.MiddleCenter;
		skin.label.fontSize = 16;
		
		// auto fire
		if (audio.time > 36.5f || !audio.isPlaying)
		{
			// OnGUI sets textFade as well, so the fade begins whichever of the two reaches the end
			// screen first.
			textFade = true;
			
			// The prompt's alpha follows textTimer but stops at 0.8, which it reaches after 2.4
			// seconds.
			if (textTimer < 0.8f)
			{
				GUI.color = new Color(255, 255, 255, textTimer);
			}
			else
			{
				GUI.color = new Color(255, 255, 255, 0.8f);
			}
			
			GUI.Label(new Rect(0, 40, 960, 600), "click to continue");
		}
		
		// text for skip
		if (audio.time < 35 && audio.isPlaying)
		{
			// The hint shows only while the clip plays and before 35 seconds, shortly ahead of the
			// end screen at 36.5.
			GUI.Label(new Rect(400, 275, 960, 600), "press 'S' to skip");
		}
		
	}
}
