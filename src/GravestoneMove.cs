/*
 * Drives a gravestone obstacle that reacts to the approaching player in two stages. When the
 * player comes within 46 units, StartColor picks blue or red at random, plays the matching ghost
 * particles and signal tone, and stores the choice in direction. Once the stone is less than 17.5
 * units ahead of the player along z, StartAction slides it sideways from its starting x and the
 * stone sound plays. A flag guards each stage so it starts only once.
 */
using UnityEngine;
using System.Collections;

public class GravestoneMove : MonoBehaviour
{
	//variables
	private Global globals;
	
	private AudioSource audio1;
	private AudioClip signalClip;
	private AudioSource audio2;
	private AudioClip stoneClip;
	
	private GameObject player;
	
	private GameObject RedGhost;
	private ParticleSystem RedGhostSystem;
	
	private GameObject BlueGhost;
	private ParticleSystem BlueGhostSystem;
	
	private bool startedColor;
	private bool startedAction;
	private int direction;
	private float startPosX;
	
	
	// Use this for initialization
	void Start ()
	{
		// Both audio sources take their volume from the global sound setting, scaled by the
		// factors 0.3 and 0.45.
		globals = GameObject.Find("Global").GetComponent<Global>();
		
		audio1 = this.transform.gameObject.AddComponent<AudioSource>();
		signalClip = (AudioClip) Instantiate(Resources.Load("Signal", typeof(AudioClip)));
		audio1.clip = signalClip;
		audio1.volume = 0.3f * globals.GetSoundVolume();
		
		audio2 = this.transform.gameObject.AddComponent<AudioSource>();
		stoneClip = (AudioClip) Instantiate(Resources.Load("stones", typeof(AudioClip)));
		audio2.clip = stoneClip;
		audio2.volume = 0.45f * globals.GetSoundVolume();
		
		player = GameObject.Find("Player");
		
		RedGhost = (GameObject)Instantiate(Resources.Load("RedGhost", typeof(GameObject)));
		// The ghost effect sits at ground height under the stone and is parented to it, so it
		// follows the sideways slide; it stays stopped until StartColor picks it.
		RedGhost.transform.position = new Vector3(this.transform.position.x, 0, this.transform.position.z);
		RedGhost.transform.parent = this.transform;		
		RedGhostSystem = RedGhost.GetComponent<ParticleSystem>();
		RedGhostSystem.Stop();
		
		BlueGhost = (GameObject)Instantiate(Resources.Load("BlueGhost", typeof(GameObject)));
		BlueGhost.transform.position = new Vector3(this.transform.position.x, 0, this.transform.position.z);
		BlueGhost.transform.parent = this.transform;		
		BlueGhostSystem = BlueGhost.GetComponent<ParticleSystem>();
		BlueGhostSystem.Stop();
		
		startedColor = false;
		startedAction = false;
		direction = 0;
		
		// Saved before any movement so the slide is measured from the original x, not the current
		// one.
		startPosX = this.transform.position.x;
	}

	// Update is called once per frame
	void Update ()
	{
		if (Vector3.Distance(this.transform.position, player.transform.position) <= 46 && !startedColor)
		{
			startedColor = true;
			StartCoroutine(StartColor());
		}
		
		// If this runs before StartColor has set direction, direction is still 0 and the stone
		// slides left.
		if (this.transform.position.z < player.transform.position.z + 17.5f && !startedAction)
		{
			startedAction = true;
			StartCoroutine(StartAction());
			
			// A hidden stone still slides but stays silent.
			if (this.transform.renderer.enabled == true)
			{
				audio2.Play();
			}
		}
	}
	
	
	
	
	IEnumerator StartColor()
	{
		if (this.transform.renderer.enabled == true)
		{
		
		// random select of red or blue type
		int random = Random.Range(0, 2); 
		
		// Random.Range with int arguments excludes the upper bound, so random is only 0 or 1; blue
		// pairs with a left slide and red with a right slide.
		if (random == 0) // blue type
		{
			BlueGhostSystem.Play();
			audio1.pitch = 0.6f;
			audio1.Play();
		}
		else if (random == 1) // red type
		{
			RedGhostSystem.Play();
			audio1.pitch = 0.4f;
			audio1.Play();
		}
		
		direction = random;
		
		}

		yield return true;
	} 
	
	IEnumerator StartAction()
	{
		// move in the selected direction
		if (direction == 0) // direction: left
		{
			// Twelve steps of 0.25, one per frame, so the stone ends 2.75 units from startPosX;
			// for example, startPosX 4 ends at 1.25.
			for (float i = 0; i < 3f; i += 0.25f)
			{
				this.transform.position = new Vector3(startPosX - i, this.transform.position.y, this.transform.position.z);
				yield return true;
			}
		}
		else if (direction == 1) // direction: right
		{
			for (float i = 0; i < 3f; i += 0.25f)
			{
				this.transform.position = new Vector3(startPosX + i, this.transform.position.y, this.transform.position.z);
				yield return true;
			}
		}
		
		yield return true;
	} 
}
