/*
 * Runs a collectible mana orb. At spawn it rolls 1 to 100 and, depending on how far the player has
 * travelled along z, may upgrade the orb to value 2 or 3 with a new particle colour and a higher
 * score bonus. Each frame it spins, and it is pulled toward the player while the player's magnetic
 * state is on. Touching the player adds mana, score and, when turbo is not in use, turbo boost,
 * then hides the orb and plays the pickup burst and a sound.
 */
using UnityEngine;

public class Mana : MonoBehaviour
{
	public AudioSource audio1;
	public AudioClip manaSound;
	
	private Global globals;
	private GameObject picUpMana;
	private ParticleSystem picUpManaSystem;
	private GameObject player;
	private Player playerScript;
	
	private int manaValue;
	private int manaExtraScoreValue;
	
	
	// Use this for initialization
	void Start ()
	{
		globals = GameObject.Find("Global").GetComponent<Global>();
		
		// Start replaces any source assigned in the inspector with a newly added one.
		audio1 = this.transform.gameObject.AddComponent<AudioSource>();
		
		picUpMana = (GameObject) Instantiate(Resources.Load("PicUpMana", typeof(GameObject)));
		// The burst is not parented, so it stays where the orb spawned.
		picUpMana.transform.position = this.transform.position;
		picUpManaSystem = picUpMana.GetComponent<ParticleSystem>();
		picUpManaSystem.Stop();
		
		player = GameObject.Find("Player");
		playerScript = player.GetComponent<Player>();
		
		manaValue = 1;
		manaExtraScoreValue = 50;
		
		// The integer range excludes 101 and gives 1 to 100, so "greater than 90" is a 10% chance.
		int randomValue = Random.Range(1, 101);
		
		float playerPosZ = player.transform.position.z;
	
		// Below 1000 no tier applies and the orb stays at value 1. Higher tiers raise the odds;
		// for example, from 2000 to 4000, rolls above 80 give a 20% chance of value 2.
		if (playerPosZ >= 1000f && playerPosZ < 2000f)
		{
			if (randomValue > 90)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(0.3f, 0.7f, 1f, 0.62f);
				manaValue = 2;
			}
		}
		else if (playerPosZ >= 2000f && playerPosZ < 4000f)
		{
			if (randomValue > 80)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(0.3f, 0.7f, 1f, 0.62f);
				manaValue = 2;
			}
		}
		else if (playerPosZ >= 4000f && playerPosZ < 6000f)
		{
			if (randomValue > 70)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(0.3f, 0.7f, 1f, 0.62f);
				manaValue = 2;
			}
		}
		else if (playerPosZ >= 6000f && playerPosZ < 8000f)
		{
			if (randomValue > 60)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(0.3f, 0.7f, 1f, 0.62f);
				manaValue = 2;
			}
		}
		else if (playerPosZ >= 8000f && playerPosZ < 12500f)
		{
			// From 8000 to 12500, rolls of 51 to 90 give value 2 (40%) and 91 to 100 give value 3
			// (10%); the later tiers move these bounds to raise value 3's share.
			if (randomValue > 50 && randomValue <= 90)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(0.3f, 0.7f, 1f, 0.62f);
				manaValue = 2;
			}
			else if (randomValue > 90)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(1f, 0.5f, 0.45f, 0.9f);
				manaValue = 3;
			}
		}
		else if (playerPosZ >= 12500f && playerPosZ < 17500f)
		{
			if (randomValue > 50 && randomValue <= 80)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(0.3f, 0.7f, 1f, 0.62f);
				manaValue = 2;
			}
			else if (randomValue > 80)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(1f, 0.5f, 0.45f, 0.9f);
				manaValue = 3;
			}
		}
		else if (playerPosZ >= 17500f)
		{
			// Past 17500 the three values are nearly even: 1 to 33, 34 to 66 and 67 to 100.
			if (randomValue > 33 && randomValue <= 66)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(0.3f, 0.7f, 1f, 0.62f);
				manaValue = 2;
			}
			else if (randomValue > 66)
			{
				this.transform.GetComponent<ParticleSystem>().startColor = new Color(1f, 0.5f, 0.45f, 0.9f);
				manaValue = 3;
			}
		}
		
		// extra score
		if (manaValue == 2)
		{
			manaExtraScoreValue = 100;
		}
		else if (manaValue == 3)
		{
			manaExtraScoreValue = 150;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.transform.Rotate(120 * Time.deltaTime, 120 * Time.deltaTime, 120 * Time.deltaTime);
		
		// Within 10 units, the orb moves toward the player at up to 50 units per second without
		// overshooting.
		if (playerScript.GetMagnetic() && Vector3.Distance(this.transform.position, player.transform.position) <= 10)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, player.transform.position, 50 * Time.deltaTime);
        }
		
		//destroy object, if it is too low
		if (this.transform.position.z < player.transform.position.z - 25.0f)
		{
			// This removes only the burst object; the orb itself is not destroyed here.
			Destroy(picUpMana);
		}
	}
	
	void OnTriggerEnter(Collider aCollider)
    {
        // The check matches on object name, so only an object named exactly Player collects the
        // orb.
        if (aCollider.gameObject.name == "Player")
        {
			picUpManaSystem.Play();
			
			// run
			playerScript.SetMana(playerScript.GetMana() + manaValue);
			playerScript.SetScore(playerScript.GetScore() + manaExtraScoreValue);
			
			// turbo boost
			if (!playerScript.GetUseTurbo())
			{
				// Larger orbs add more boost to the current value: 1.65, 2.15 or 3.0.
				if (manaValue == 1)
				{
					playerScript.SetTurboBoost(playerScript.GetTurboBoost() + 1.65f, 15, false);
				}
				else if (manaValue == 2)
				{
					playerScript.SetTurboBoost(playerScript.GetTurboBoost() + 2.15f, 15, false);
				}
				else if (manaValue == 3)
				{
					playerScript.SetTurboBoost(playerScript.GetTurboBoost() + 3.0f, 15, false);
				}
			}
			
			// looks
			this.renderer.enabled = false;
			// Turning off the collider stops a second trigger while the orb remains in the scene.
			this.collider.enabled = false;
			
			// sound play
			float sndPitch = Random.Range(-1, 3);
			audio1.pitch = 0.7f + sndPitch/10;
			audio1.PlayOneShot(manaSound, 0.3f * globals.GetSoundVolume());
			
			//destroy object, if particle effect is finished
			Destroy(picUpMana, 1.5f);
		}
    }
}
