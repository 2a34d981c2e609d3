/*
 * Holds settings and progress shared across scenes: volumes, the tutorial flag, best distance and
 * score, banked mana and the three colored mana counts. DontDestroyOnLoad keeps this object, and
 * its values, alive through scene loads, and other components reach it with
 * GameObject.Find("Global"). Awake sets the defaults (full volume, tutorial on, all counts zero)
 * before any Start in the scene runs, so readers in Start see them. Setters store values as given,
 * with no range checks, and nothing here writes them to disk.
 */
using UnityEngine;

public class Global : MonoBehaviour 
{
	private float musicVolume;
	private float soundVolume;
	private bool showTutorial;
	private int bestDistance;
	private int bestScore;
	private int mana;
	private int redMana;
	private int blueMana;
	private int whiteMana;
	
	void Awake () 
	{
		DontDestroyOnLoad(transform.gameObject);
		musicVolume = 1.0f;
		soundVolume = 1.0f;
		showTutorial = true;
		bestDistance = 0;
		bestScore = 0;
		mana = 0;
		redMana = 0;
		blueMana = 0;
		whiteMana = 0;
	}
	
	void Start () 
	{		
	}	
	
	void Update () 
	{
	}
	
	public float GetMusicVolume()
	{
		return musicVolume;
	}
	public void SetMusicVolume(float newValue)
	{
		musicVolume = newValue;
	}
	
	public float GetSoundVolume()
	{
		return soundVolume;
	}
	public void SetSoundVolume(float newValue)
	{
		soundVolume = newValue;
	}
	
	public bool GetShowTutorial()
	{
		return showTutorial;
	}
	public void SetShowTutorial(bool newValue)
	{
		showTutorial = newValue;
	}
	
	public int GetBestDistance()
	{
		return bestDistance;
	}
	public void SetBestDistance(int newValue)
	{
		bestDistance = newValue;
	}
	
	public int GetBestScore()
	{
		return bestScore;
	}
	public void SetBestScore(int newValue)
	{
		bestScore = newValue;
	}
	
	public int GetMana()
	{
		return mana;
	}
	public void SetMana(int newValue)
	{
		mana = newValue;
	}
	
	public int GetRedMana()
	{
		return redMana;
	}
	public void SetRedMana(int newValue)
	{
		redMana = newValue;
	}
	
	public int GetBlueMana()
	{
		return blueMana;
	}
	public void SetBlueMana(int newValue)
	{
		blueMana = newValue;
	}
	
	public int GetWhiteMana()
	{
		return whiteMana;
	}
	public void SetWhiteMana(int newValue)
	{
		whiteMana = newValue;
	}
}
