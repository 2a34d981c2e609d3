using UnityEngine;

/// <summary>
/// The runner. It runs along +z, steers, jumps, uses turbo and the items bought in the shop, and a
/// touch with anything but a Mana pickup ends the run.
/// </summary>
public class Player : MonoBehaviour
{
	public float runSpeed = 30f;
	public float turboFactor = 2f;
	public float turboDrain = 20f;
	public float steerSpeed = 15f;
	public float steerLimit = 6f;
	public float jumpSpeed = 12f;
	public float gravity = 30f;
	public float magnetDuration = 10f;
	public float invincibleDuration = 10f;
	
	private Global globals;
	private GameGUI gameGUI;
	private int score;
	private int mana;
	private bool dead;
	private float turboBoost;
	private bool useTurbo;
	private bool magnetic;
	private float magnetTimer;
	private bool invincible;
	private float invincibleTimer;
	private float fallSpeed;
	private float distance;
	
	void Start ()
	{
		globals = GameObject.Find("Global").GetComponent<Global>();
		gameGUI = GameObject.Find("World").GetComponent<GameGUI>();
	}
	
	void Update ()
	{
		if (dead)
		{
			return;
		}
		
		// shop items: one from its count in Global, none when the count is 0
		if ((Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1)) && globals.GetRedMana() > 0)
		{
			globals.SetRedMana(globals.GetRedMana() - 1);
			SetTurboBoost(100, 100, true);
		}
		if ((Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2)) && globals.GetBlueMana() > 0)
		{
			globals.SetBlueMana(globals.GetBlueMana() - 1);
			magnetic = true;
			magnetTimer = magnetDuration;
		}
		if ((Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3)) && globals.GetWhiteMana() > 0)
		{
			globals.SetWhiteMana(globals.GetWhiteMana() - 1);
			invincible = true;
			invincibleTimer = invincibleDuration;
		}
		
		// turbo runs while the meter drains, and ends when it is empty
		if ((Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow)) && turboBoost > 0)
		{
			useTurbo = true;
		}
		float speed = runSpeed;
		if (useTurbo)
		{
			speed = runSpeed * turboFactor;
			SetTurboBoost(turboBoost - turboDrain * Time.deltaTime, turboDrain, true);
			if (turboBoost <= 0)
			{
				useTurbo = false;
			}
		}
		
		// steering within the track
		float x = transform.position.x;
		if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
		{
			x -= steerSpeed * Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
		{
			x += steerSpeed * Time.deltaTime;
		}
		x = Mathf.Clamp(x, -steerLimit, steerLimit);
		
		// jump from the ground, back down to y 0
		float y = transform.position.y;
		if (Input.GetKeyDown(KeyCode.Space) && y <= 0)
		{
			fallSpeed = jumpSpeed;
		}
		y += fallSpeed * Time.deltaTime;
		fallSpeed -= gravity * Time.deltaTime;
		if (y <= 0)
		{
			y = 0;
			fallSpeed = 0;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = new Vector3(x, y, transform.position.z + step);
		
		// one point for each whole unit run
		distance += step;
		score += (int)distance;
		distance -= (int)distance;
		
		if (magnetic)
		{
			magnetTimer -= Time.deltaTime;
			magnetic = magnetTimer > 0;
		}
		if (invincible)
		{
			invincibleTimer -= Time.deltaTime;
			invincible = invincibleTimer > 0;
		}
	}
	
	void OnTriggerEnter(Collider aCollider)
	{
		if (dead || invincible || aCollider.GetComponent<Mana>() != null)
		{
			return;
		}
		dead = true;
		useTurbo = false;
		gameGUI.StartSteps();
	}
	
	public int GetScore()
	{
		return score;
	}
	public void SetScore(int newValue)
	{
		score = newValue;
	}
	
	public int GetMana()
	{
		return mana;
	}
	public void SetMana(int newValue)
	{
		mana = newValue;
	}
	
	public bool GetDead()
	{
		return dead;
	}
	
	public float GetTurboBoost()
	{
		return turboBoost;
	}
	public void SetTurboBoost(float value, float fillSpeed, bool instant)
	{
		turboBoost = Mathf.Clamp(value, 0, 100);
		gameGUI.StartIncDecTurboLabel(fillSpeed, instant);
	}
	
	public bool GetUseTurbo()
	{
		return useTurbo;
	}
	
	public bool GetMagnetic()
	{
		return magnetic;
	}
}
