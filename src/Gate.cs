/*
 * Closes a two-winged gate once the player comes within 46 units. Each fence child turns at 25
 * degrees per second, and the gate plays a squeak, a closing sound after 0.7 s and a closed sound
 * after 2.6 s. closeGate latches, so the sounds start only once, while each fence keeps turning
 * until its Euler y angle check fails. All three sources are stopped on any frame the left fence
 * is not rendered.
 */
using UnityEngine;

public class Gate : MonoBehaviour 
{
	private AudioSource audio1;
	private AudioSource audio2;	
	private AudioSource audio3;
	public AudioClip squeakSound;
	public AudioClip closingSound;
	public AudioClip closedSound;
	private Global globals;
	private Transform fenceLeft;
	private Transform fenceRight;
	private GameObject player;
	private bool closeGate;
	
	void Start () 
	{
		globals = GameObject.Find("Global").GetComponent<Global>();
		audio1 = gameObject.AddComponent<AudioSource>();
		audio2 = gameObject.AddComponent<AudioSource>();
		audio3 = gameObject.AddComponent<AudioSource>();
		// Both children must exist under this path, because Update uses them every frame.
		fenceLeft = transform.FindChild("Tomb04_e/Fence_L");
		fenceRight = transform.FindChild("Tomb04_e/Fence_R");
		player = GameObject.Find("Player");
	}
	
	void Update () 
	{
		if(Vector3.Distance(transform.position, player.transform.position) < 46f && !closeGate)
		{
			closeGate = true;
			PlayCloseSounds();
		}
		if(closeGate)
		{
			if(fenceLeft.localRotation.eulerAngles.y >= 289.0f)
			{	
				fenceLeft.Rotate(Vector3.forward, 25f * Time.deltaTime);
			}
			if(fenceRight.localRotation.eulerAngles.y <= 71.0f)
			{				
				fenceRight.Rotate(Vector3.forward, -25f * Time.deltaTime);
			}
		}
		
		if(!fenceLeft.renderer.enabled)
		{
			audio1.Stop();
			audio2.Stop();
			audio3.Stop();
		}
	}
	
	void PlayCloseSounds()
	{
		audio1.volume = 0.2f * globals.GetSoundVolume();
		audio1.PlayOneShot(squeakSound);
		audio2.clip = closingSound;
		audio2.volume = 0.3f * globals.GetSoundVolume();
		audio2.PlayDelayed(0.7f);
		audio3.volume = 0.7f * globals.GetSoundVolume();
		audio3.clip = closedSound;
		audio3.PlayDelayed(2.6f);
	}
}
