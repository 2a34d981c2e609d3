/*
 * Raises a gravestone out of the ground with a grinding sound and dust, once the rendered stone is
 * within 17.5 units of the player. Start instantiates the "stones" clip and "Dust" prefab from
 * Resources and parents the stopped dust to the stone; locked makes the trigger fire only once.
 * MoveUp sets the stone's height from -1.9 toward 0 at 5 units per second, about 0.38 s, keeping
 * the dust at ground level, then stops the dust.
 */
using UnityEngine;
using System.Collections;

public class Gravestone : MonoBehaviour
{
	private AudioSource audio1;
	private AudioClip graveStoneSound;
	private Global globals;
	private GameObject player;
	private GameObject dust;
	private ParticleSystem dustSystem;
	private bool locked;
	
	void Start () 
	{
		audio1 = gameObject.AddComponent<AudioSource>();
		graveStoneSound = (AudioClip)Instantiate(Resources.Load("stones", typeof(AudioClip)));
		dust = (GameObject)Instantiate(Resources.Load("Dust", typeof(GameObject)));
		dust.transform.position = transform.position;
		dustSystem = dust.GetComponent<ParticleSystem>();
		dustSystem.Stop();
		dust.transform.parent = transform;
		globals = GameObject.Find("Global").GetComponent<Global>();
		player = GameObject.Find("Player");
		locked = true;
	}
	
	void Update () 
	{	
		if(Vector3.Distance(transform.position, player.transform.position) <= 17.5f && locked && renderer.enabled)
		{
			locked = false;
			audio1.PlayOneShot(graveStoneSound, 0.45f * globals.GetSoundVolume());
			dustSystem.Play();
			StartCoroutine(MoveUp());
		}
	}
	
	IEnumerator MoveUp()
	{
		for(float i = -1.9f; i < 0f; i += Time.deltaTime * 5)
		{
			transform.position = new Vector3(transform.position.x, i, transform.position.z);
			transform.Translate(Vector3.up * Time.deltaTime);
			dust.transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
			yield return true;			
		}
		dustSystem.Stop();
	}
}
