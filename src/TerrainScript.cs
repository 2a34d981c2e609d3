/*
 * Streams an endless strip of terrain tiles ahead of the player and places obstacles on it, either
 * as a scripted tutorial or as the normal run. Start draws five weighted tiles and fills an
 * ordered obstacle list. Update moves any tile more than 100 units behind the player to the front.
 * In the normal run it then calls AddObstacle, whose pick depends on the player's z and on gate
 * state that the MilestoneUpdate coroutine raises every ten seconds. In the tutorial, tutorialStep
 * is a state shared by Update, the Step coroutines and OnGUI, and its last step fades in an
 * overlay and loads another scene.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Start looks up scene objects by name: Milestone with a direct child Meter that holds a TextMesh,
/// Player, Global with a Global component, and World with a GameGUI. GameObject.Find returns null
/// when a name is missing, so the component lookups after it would throw.
/// </summary>
public class TerrainScript : MonoBehaviour {
	public	GUISkin		mySkin;
	/// <summary>
	/// Tile prefabs. Start draws each of the first five tiles from a 100-slot list, so terrain01,
	/// terrain04 and terrain05 each have odds of 30 in 100, and terrain02 and terrain03 each 5 in
	/// 100.
	/// </summary>
	public	GameObject	terrain01;
	public	GameObject	terrain02;
	public	GameObject	terrain03;
	public	GameObject	terrain04;
	public	GameObject	terrain05;
	/// <summary>
	/// Obstacle prefabs. Their numbers do not match their place in obstaclePool, and every spawn
	/// picks by that place. For example, obstacle16 is index 4 and obstacle14 is index 28.
	/// </summary>
	public	GameObject	obstacle1;
	public	GameObject	obstacle2;
	public	GameObject	obstacle3;
	public	GameObject	obstacle4;
	public	GameObject	obstacle5;
	public	GameObject	obstacle6;
	public	GameObject	obstacle7;
	public	GameObject	obstacle8;
	public	GameObject	obstacle9;
	public	GameObject	obstacle10;
	public	GameObject	obstacle11;
	public	GameObject	obstacle12;
	public	GameObject	obstacle13;
	public	GameObject	obstacle14;
	public	GameObject	obstacle15;
	public	GameObject	obstacle16;
	public	GameObject	obstacle17;
	public	GameObject	obstacle18;
	public	GameObject	obstacle19;
	public	GameObject	obstacle20;
	public	GameObject	obstacle21;
	public	GameObject	obstacle22;
	public	GameObject	obstacle23;
	public	GameObject	obstacle24;
	public	GameObject	obstacle25;
	public	GameObject	obstacle26;
	public	GameObject	obstacle27;
	public	GameObject	obstacle28;
	public	GameObject	obstacle29;
	/// <summary>
	/// Distance marker that MilestoneChange moves ahead in steps of 1000.
	/// </summary>
	private	GameObject	milestone;
	/// <summary>
	/// World z of the marker, also the number shown on its label. It starts at 1000.
	/// </summary>
	private float milestonePosition;
	/// <summary>
	/// Used only inside Start to draw the first five tiles, then cleared.
	/// </summary>
	private	List<GameObject> terrainPool;
	/// <summary>
	/// Live tile instances in ascending z, 50 apart, with index 0 the rearmost. Recycling reads
	/// Count-3, so the list must keep at least three tiles.
	/// </summary>
	private	List<GameObject> terrains;
	private int lastTerrainNumber;
	/// <summary>
	/// Holds 29 prefabs in the order Start adds them. The index ranges in AddObstacle and the fixed
	/// indices 4, 5, 6, 7 and 28 used by the tutorial and gates depend on this order, so inserting
	/// or moving an entry changes what each spawn produces.
	/// </summary>
	private	List<GameObject> obstaclePool;
	/// <summary>
	/// Spawned obstacle instances still alive. The tutorial waits for this list to empty before
	/// moving on, and Update removes and destroys entries the player has left behind.
	/// </summary>
	private	List<GameObject> obstacles;
	/// <summary>
	/// While true, AddObstacle places the fixed three-tile gate sequence instead of a random
	/// obstacle. MilestoneUpdate sets it, and the third gate tile clears it.
	/// </summary>
	private bool gateTime;
	/// <summary>
	/// Next z the player must pass to start a gate. Only the values listed in MilestoneUpdate move
	/// it on.
	/// </summary>
	private float gatePosition;
	/// <summary>
	/// Which of the three gate tiles comes next. MilestoneUpdate resets it to 0 whenever a new gate
	/// starts.
	/// </summary>
	private int gateIndex;

	private	GameObject	player;
	private	Global		globals;
	private	GameGUI		gameGUI;

	/// <summary>
	/// Tutorial state from 0 to 16. Update and OnGUI read it; Update and the Step coroutines write
	/// it.
	/// </summary>
	private	int			tutorialStep;
	/// <summary>
	/// Opacity of the tutorial text in OnGUI, ramped up and down by the Step coroutines.
	/// </summary>
	private float		textAlpha;
	public	Texture		overlayTexture;
	/// <summary>
	/// Tinted GUITexture built in Start. StartScene fades it from opaque to clear when the scene
	/// opens, and Step13 fades it back in before the scene is left.
	/// </summary>
	private	GameObject	overlay;
	/// <summary>
	/// Becomes true when StartScene's fade ends. Until then the normal-run branch of Update
	/// re-places the overlay every frame.
	/// </summary>
	private bool		started;

	/// <summary>
	/// Builds the tiles and pools first, then finds the scene objects. The coroutines start last
	/// because each runs its first pass at once and reads player.
	/// </summary>
	void Start () {
		terrainPool = new List<GameObject>(); //create the terrain pool
		// A uniform draw over these 100 slots gives the weighted odds. Slots 0–4 hold terrain02,
		// 5–9 terrain03, 10–39 terrain01, 40–69 terrain04 and 70–99 terrain05, so a draw of 37
		// yields terrain01.
		for(int i = 0;i < 100;i++)
		{
			if(i >= 0 && i < 5) { terrainPool.Add(terrain02); } //5 out of 100
			if(i >= 5 && i < 10) { terrainPool.Add(terrain03); } //5 out of 100
			if(i >= 10 && i < 40) { terrainPool.Add(terrain01); } //30 out of 100
			if(i >= 40 && i < 70) { terrainPool.Add(terrain04); } //30 out of 100
			if(i >= 70) { terrainPool.Add(terrain05); } //30 out of 100
		} //initialize the terrain pool

		terrains = new List<GameObject>(); //create the terrain queue
		for(int i = 0;i < 5;i++)
		{
			// The integer overload excludes its upper bound, so indices run 0–99. The same prefab
			// can be drawn more than once.
			int randomIndex = UnityEngine.Random.Range(0,terrainPool.Count);
			// Places tiles at z = -50, 0, 50, 100 and 150. The x of -25.175 and the 50 spacing
			// must match the values used when tiles are recycled in Update.
			GameObject newTerrain = Instantiate(terrainPool[randomIndex], new Vector3(-25.175f,0,-50 + (i * 50)),Quaternion.identity) as GameObject;
			terrains.Add(newTerrain);
		} //initialize the terrain queue
		// Recycled tiles keep their prefab, so the mix of tile types on the track is fixed once
		// Start has run.
		terrainPool.Clear(); //clear the terrain pool
		// SetNeighbors takes left, top, right and bottom. Each tile's top is the next tile in z
		// and its bottom the previous one, so Unity can match the seams; the two ends of the chain
		// get null on their open side.
		terrains[0].GetComponent<Terrain>().SetNeighbors(null,terrains[1].GetComponent<Terrain>(),null,null);
		terrains[1].GetComponent<Terrain>().SetNeighbors(null,terrains[2].GetComponent<Terrain>(),null,terrains[0].GetComponent<Terrain>());
		terrains[2].GetComponent<Terrain>().SetNeighbors(null,terrains[3].GetComponent<Terrain>(),null,terrains[1].GetComponent<Terrain>());
		terrains[3].GetComponent<Terrain>().SetNeighbors(null,terrains[4].GetComponent<Terrain>(),null,terrains[2].GetComponent<Terrain>());
		terrains[4].GetComponent<Terrain>().SetNeighbors(null,null,null,terrains[3].GetComponent<Terrain>());
		// Index groups AddObstacle draws from: 0–4, 5–6, 7–9, 10–12, 13–14, 15–18, 19–21, 22,
		// 23–25 and 26–28.
		obstaclePool = new List<GameObject>(); //create the obstacle pool
		obstaclePool.Add(obstacle3);
		obstaclePool.Add(obstacle5);
		obstaclePool.Add(obstacle6);
		obstaclePool.Add(obstacle15);
		obstaclePool.Add(obstacle16);
		obstaclePool.Add(obstacle1);
		obstaclePool.Add(obstacle2);
		obstaclePool.Add(obstacle13);
		obstaclePool.Add(obstacle19);
		obstaclePool.Add(obstacle21);
		obstaclePool.Add(obstacle17);
		obstaclePool.Add(obstacle7);
		obstaclePool.Add(obstacle10);
		obstaclePool.Add(obstacle11);
		obstaclePool.Add(obstacle12);
		obstaclePool.Add(obstacle8);
		obstaclePool.Add(obstacle9);
		obstaclePool.Add(obstacle4);
		obstaclePool.Add(obstacle18);
		obstaclePool.Add(obstacle22);
		obstaclePool.Add(obstacle26);
		obstaclePool.Add(obstacle28);
		obstaclePool.Add(obstacle20);
		obstaclePool.Add(obstacle24);
		obstaclePool.Add(obstacle25);
		obstaclePool.Add(obstacle27);
		obstaclePool.Add(obstacle23);
		obstaclePool.Add(obstacle29);
		obstaclePool.Add(obstacle14);

		obstacles = new List<GameObject>(); //create the obstacle queue

		// The first gate starts once MilestoneUpdate sees the player past z 3000.
		gateTime = false;
		gatePosition = 3000.0f;
		gateIndex = 0;

		milestonePosition = 1000.0f;
		milestone = GameObject.Find("Milestone");
		// FindChild searches only direct children of the marker.
		milestone.transform.FindChild("Meter").gameObject.GetComponent<TextMesh>().text = "1000m";
		milestone.transform.position = new Vector3(8.5f,2.75f,milestonePosition);

		player = GameObject.Find ("Player");
		globals = GameObject.Find ("Global").GetComponent<Global>();
		gameGUI = GameObject.Find ("World").GetComponent<GameGUI>();

		// With localScale at zero, the texture's screen rectangle comes only from pixelInset
		// around its position. An alpha of 0 hides it until StartScene's first pass sets it
		// opaque.
		overlay = new GameObject("Overlay");
		overlay.AddComponent<GUITexture>();
		overlay.guiTexture.texture = overlayTexture;
		overlay.guiTexture.transform.localScale = new Vector3(0,0,0);
		overlay.guiTexture.color = new Color(0.5f,0.5f,0.5f,0);
		started = false;
		
		// StartCoroutine runs each body up to its first yield right here. So the first milestone
		// and gate check, and the overlay's jump to full alpha, happen inside Start, after player
		// is assigned above.
		StartCoroutine(MilestoneUpdate());
		StartCoroutine(StartScene());
		
		//start the start fadein/fadeout
		gameGUI.StartFadeText(0.0f,1.0f);
		gameGUI.StartTutorialFadeInGUI();
	}
	
	/// <summary>
	/// The Global flag picks the branch on every frame: scripted tutorial or normal run.
	/// </summary>
	void Update () {
		if(globals.GetShowTutorial())
		{
			// Loops over a copy, so the Remove and Add inside the loop do not break enumeration.
			foreach(GameObject terrain in terrains.ToArray())
			{
				// A tile is recycled once it lies more than 100 units behind the player. Example:
				// with tiles at 50 to 250 and the player at z 151, the tile at 50 is under 51, so
				// it moves to 300.
				if(terrain.transform.position.z < player.transform.position.z - 100)
				{
					// Clears the moved tile's old links. It then relinks only the new first tile,
					// the new last tile and the tile before it; the middle tiles keep their links.
					terrain.GetComponent<Terrain>().SetNeighbors(null,null,null,null);
					terrains.Remove(terrain);
					terrain.transform.position = new Vector3(-25.175f,0,terrains[terrains.Count-1].transform.position.z + 50);
					terrains.Add(terrain);
					terrains[0].GetComponent<Terrain>().SetNeighbors(null,terrains[1].GetComponent<Terrain>(),null,null);
					terrains[terrains.Count-1].GetComponent<Terrain>().SetNeighbors(null,null,null,terrains[terrains.Count-2].GetComponent<Terrain>());
					terrains[terrains.Count-2].GetComponent<Terrain>().SetNeighbors(null,terrains[terrains.Count-1].GetComponent<Terrain>(),null,terrains[terrains.Count-3].GetComponent<Terrain>());
					// While step 14's text is up, every recycled tile gets pool index 4, the same
					// obstacle that opens a gate.
					if(tutorialStep == 14 )
					{
						GameObject newObstacle = Instantiate(obstaclePool[4], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
						newObstacle.SetActive(true);
						obstacles.Add(newObstacle);
					}
				}
			}

			// Each step number is a state. Steps that wait for Enter are moved on by the coroutine
			// they start, once its fade-out ends, not by Update itself; the last moves on at once.
			if(tutorialStep == 0)
			{
				StartCoroutine(Step1()); //type 1
				tutorialStep = 1;
			}

			if(tutorialStep == 1)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step2()); //step 2
				}
			}

			if(tutorialStep == 2)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step3()); //type 2
				}
			}
			// Places index 5 on the front tile, index 6 at 50 past it and index 5 again at 100
			// past it. The last two stand on ground that recycling has not placed yet.
			if(tutorialStep == 3)
			{
				for(int i = 0;i < 3;i++)
				{
					if(i == 0 || i == 2)
					{
						GameObject newObstacle = Instantiate(obstaclePool[5], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z + (i * 50)),Quaternion.identity) as GameObject;
						newObstacle.SetActive(true);
						obstacles.Add(newObstacle);
					}
					else
					{
						GameObject newObstacle = Instantiate(obstaclePool[6], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z + (i * 50)),Quaternion.identity) as GameObject;
						newObstacle.SetActive(true);
						obstacles.Add(newObstacle);
					}
				}
				// The step changes in the same frame, so these three are spawned only once.
				tutorialStep = 4;
			}
			// The list empties only after the cleanup loop below has destroyed all three
			// obstacles, each 50 units behind the player.
			if(tutorialStep == 4 && obstacles.Count == 0)
			{
				StartCoroutine(Step4()); //type 3
				tutorialStep = 5;
			}
			if(tutorialStep == 5)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step5()); //step 3
				}
			}
			if(tutorialStep == 6)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step6()); //type 4
				}
			}
			if(tutorialStep == 7)
			{
				// One obstacle, pool index 7, on the front tile. Step 8 waits until it is
				// destroyed.
				GameObject newObstacle = Instantiate(obstaclePool[7], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
				tutorialStep = 8;
			}
			if(tutorialStep == 8 && obstacles.Count == 0)
			{
				StartCoroutine(Step7()); //type 5
				tutorialStep = 9;
			}
			if(tutorialStep == 9)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step8()); //step 4
				}
			}
			if(tutorialStep == 10)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step9()); //type 6
				}
			}
			if(tutorialStep == 11)
			{
				// Called once, in the same frame as pool index 28 is placed on the front tile.
				player.GetComponent<Player>().SetTurboBoost(100,100,true);

				GameObject newObstacle = Instantiate(obstaclePool[28], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
				tutorialStep = 12;
			}
			// At this step the cleanup distance below is 200, so this waits longer behind the
			// obstacle than the other checks do.
			if(tutorialStep == 12 && obstacles.Count == 0)
			{
				StartCoroutine(Step10()); //type 7
				tutorialStep = 13;
			}
			if(tutorialStep == 13)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step11()); //step 5
				}
			}
			if(tutorialStep == 14)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					StartCoroutine(Step12()); //type 8
				}
			}
			if(tutorialStep == 15)
			{
				if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					// Places the overlay here because the normal-run branch, which otherwise does
					// this, is not running during the tutorial.
					overlay.transform.position = new Vector3(0.5f,0.5f,40);
					overlay.guiTexture.pixelInset = new Rect(-600,-300,2000,600);
					gameGUI.StartTutorialFadeGUI();
					StartCoroutine(Step13()); //step 6
					tutorialStep = 16;
				}
			}
			foreach(GameObject obstacle in obstacles.ToArray())
			{
				float deleteDistance = 50.0f;
				// At step 12 the obstacle is kept until the player is 200 past it, instead of 50.
				if(tutorialStep == 12)
				{
					deleteDistance = 200.0f;
				}
				// Example: with the player at z 500 and the default distance, an obstacle at 440
				// is under 450, so it is removed from the list and destroyed.
				if(obstacle.transform.position.z < player.transform.position.z - deleteDistance)
				{
					obstacles.Remove(obstacle);
					Destroy(obstacle);
				}
			}
		}
		else
		{
			if(!started)
			{
				// Repeats every frame until StartScene sets started, keeping the overlay centred
				// while it fades out.
				overlay.transform.position = new Vector3(0.5f,0.5f,40);
				overlay.guiTexture.pixelInset = new Rect(-600,-300,2000,600);
			}
			// Same recycling as in the tutorial branch, but each moved tile gets one obstacle from
			// AddObstacle.
			foreach(GameObject terrain in terrains.ToArray())
			{
				if(terrain.transform.position.z < player.transform.position.z - 100)
				{
					terrain.GetComponent<Terrain>().SetNeighbors(null,null,null,null);
					terrains.Remove(terrain);
					terrain.transform.position = new Vector3(-25.175f,0,terrains[terrains.Count-1].transform.position.z + 50);
					terrains.Add(terrain);
					terrains[0].GetComponent<Terrain>().SetNeighbors(null,terrains[1].GetComponent<Terrain>(),null,null);
					terrains[terrains.Count-1].GetComponent<Terrain>().SetNeighbors(null,null,null,terrains[terrains.Count-2].GetComponent<Terrain>());
					terrains[terrains.Count-2].GetComponent<Terrain>().SetNeighbors(null,terrains[terrains.Count-1].GetComponent<Terrain>(),null,terrains[terrains.Count-3].GetComponent<Terrain>());
					// AddObstacle reads the last tile, which is the one just moved, so the
					// obstacle lands at that tile's z.
					AddObstacle();
				}
			}
			foreach(GameObject obstacle in obstacles.ToArray())
			{
				// The normal run keeps obstacles until they are 500 behind the player, far longer
				// than the tutorial's 50.
				if(obstacle.transform.position.z < player.transform.position.z - 500)
				{
					obstacles.Remove(obstacle);
					Destroy(obstacle);
				}
			}
		}

	}
	
	/// <summary>
	/// Puts at most one obstacle on the front tile. Outside a gate, the band is chosen by the
	/// player's z. Within a band a roll picks an index range, and each later band moves the odds
	/// toward higher pool indices. During a gate, the next of the three fixed gate obstacles is
	/// placed instead.
	/// </summary>
	private void AddObstacle()
	{
		if(!gateTime)
		{
			// In this first band only pool indices 0–9 can appear.
			if(player.transform.position.z >= 0 && player.transform.position.z < 1000)
			{
				GameObject newObstacle = null;
				// The roll covers 0 to 100, which is 101 values, so a band marked 30% really has
				// 30 chances in 101. The last branch's bound of 101 takes the value 100.
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 30) //30%
				{
					// Example: a roll of 12 falls in this branch, and Range(0,5) then picks one of
					// indices 0 to 4.
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 30 && percent < 80) //50%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 80 && percent < 101) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				// The branches cover every roll from 0 to 100, so newObstacle is always set here.
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// This band adds indices 10–12, with a roll of 90 to 100.
			if(player.transform.position.z >= 1000 && player.transform.position.z < 2500)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 30) //30%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 30 && percent < 70) //40%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 70 && percent < 90) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 90 && percent < 101) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// This band starts strictly above 2500 and adds indices 13–14.
			if(player.transform.position.z > 2500 && player.transform.position.z < 5000)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 20) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 20 && percent < 40) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 40 && percent < 60) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 60 && percent < 80) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 80 && percent < 101) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(13,15);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// This band adds indices 15–18 for rolls of 85 and up.
			if(player.transform.position.z > 5000 && player.transform.position.z < 7500)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 15) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 15 && percent < 25) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 25 && percent < 35) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 35 && percent < 60) //25%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 60 && percent < 85) //25%
				{
					obstacleNumber = UnityEngine.Random.Range(13,15);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 85 && percent < 101) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(15,19);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// This band adds indices 19–21.
			if(player.transform.position.z > 7500 && player.transform.position.z < 10000)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 5) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 5 && percent < 15) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 15 && percent < 30) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 30 && percent < 50) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 50 && percent < 70) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(13,15);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 70 && percent < 90) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(15,19);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 90 && percent < 101) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(19,22);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// This band adds index 22 and indices 23–25.
			if(player.transform.position.z > 10000 && player.transform.position.z < 15000)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 5) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 5 && percent < 10) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 10 && percent < 15) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 15 && percent < 25) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 25 && percent < 50) //25%
				{
					obstacleNumber = UnityEngine.Random.Range(13,15);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 50 && percent < 65) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(15,19);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 65 && percent < 80) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(19,22);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 80 && percent < 90) //10%
				{
					// Range(22,23) can only return 22.
					obstacleNumber = UnityEngine.Random.Range(22,23);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 90 && percent < 101) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(23,26);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// This band adds indices 26–27, since Range(26,28) excludes 28.
			if(player.transform.position.z > 15000 && player.transform.position.z < 20000)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 5) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 5 && percent < 10) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 10 && percent < 15) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 15 && percent < 20) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 20 && percent < 35) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(13,15);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 35 && percent < 50) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(15,19);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 50 && percent < 65) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(19,22);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 65 && percent < 80) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(22,23);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 80 && percent < 90) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(23,26);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 90 && percent < 101) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(26,28);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// Same index ranges as the previous band, with more weight on the higher groups.
			if(player.transform.position.z > 20000 && player.transform.position.z < 25000)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 5) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 5 && percent < 10) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 10 && percent < 15) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 15 && percent < 20) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 20 && percent < 30) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(13,15);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 30 && percent < 40) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(15,19);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 40 && percent < 55) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(19,22);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 55 && percent < 70) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(22,23);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 70 && percent < 85) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(23,26);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 85 && percent < 101) //15%
				{
					obstacleNumber = UnityEngine.Random.Range(26,28);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// This band has no upper limit. Its last branch uses Range(26,29), the only random
			// pick that can return index 28.
			if(player.transform.position.z > 25000)
			{
				GameObject newObstacle = null;
				int percent = UnityEngine.Random.Range(0,101);
				int obstacleNumber = 0;
				if(percent >= 0 && percent < 3) //3%
				{
					obstacleNumber = UnityEngine.Random.Range(0,5);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 3 && percent < 6) //3%
				{
					obstacleNumber = UnityEngine.Random.Range(5,7);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 6 && percent < 10) //4%
				{
					obstacleNumber = UnityEngine.Random.Range(7,10);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 10 && percent < 15) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(10,13);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 15 && percent < 20) //5%
				{
					obstacleNumber = UnityEngine.Random.Range(13,15);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 20 && percent < 30) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(15,19);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 30 && percent < 40) //10%
				{
					obstacleNumber = UnityEngine.Random.Range(19,22);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 40 && percent < 60) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(22,23);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 60 && percent < 80) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(23,26);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				else if(percent >= 80 && percent < 101) //20%
				{
					obstacleNumber = UnityEngine.Random.Range(26,29);
					newObstacle = Instantiate(obstaclePool[obstacleNumber], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				}
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
		}
		else
		{
			// A gate fills three recycled tiles in a row with indices 4, 28 and 4. The third
			// clears gateTime, so the next tile goes back to a random pick.
			if(gateIndex == 0)
			{
				GameObject newObstacle = Instantiate(obstaclePool[4], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			else if(gateIndex == 1)
			{
				GameObject newObstacle = Instantiate(obstaclePool[28], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			else if(gateIndex == 2)
			{
				GameObject newObstacle = Instantiate(obstaclePool[4], new Vector3(-25,0,terrains[terrains.Count-1].transform.position.z),Quaternion.identity) as GameObject;
				gateTime = false;
				newObstacle.SetActive(true);
				obstacles.Add(newObstacle);
			}
			// After the third gate tile this rests at 3 until MilestoneUpdate resets it for the
			// next gate.
			gateIndex++;
		}
	}

	/// <summary>
	/// Runs for the life of the object. WaitForSeconds is scaled by Time.timeScale, so the
	/// ten-second pause stretches or shrinks with it. Each pass moves the milestone and the gate
	/// threshold on by at most one step.
	/// </summary>
	private IEnumerator MilestoneUpdate()
	{
		while(true)
		{
			MilestoneChange();
			// Thresholds follow the chain 3000, 6000, 9000, 12000, 15000, 18000, 20000, 22000,
			// 24000, 25000. Once gatePosition reaches 25000, no branch matches and gates stop.
			// Example: if the player is at z 3400 on a check, a gate starts and the next threshold
			// becomes 6000.
			if(player.transform.position.z > gatePosition && gatePosition == 3000)
			{
				gateTime = true;
				gatePosition = 6000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 6000)
			{
				gateTime = true;
				gatePosition = 9000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 9000)
			{
				gateTime = true;
				gatePosition = 12000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 12000)
			{
				gateTime = true;
				gatePosition = 15000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 15000)
			{
				gateTime = true;
				gatePosition = 18000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 18000)
			{
				gateTime = true;
				gatePosition = 20000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 20000)
			{
				gateTime = true;
				gatePosition = 22000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 22000)
			{
				gateTime = true;
				gatePosition = 24000.0f;
				gateIndex = 0;
			}
			else if(player.transform.position.z > gatePosition && gatePosition == 24000)
			{
				gateTime = true;
				gatePosition = 25000.0f;
				gateIndex = 0;
			}
			yield return new WaitForSeconds(10.0f);
		}
	}
	
	private void MilestoneChange()
	{
		// Example: with the marker at 1000 and the player at z 1060, 1000 is under 1010, so the
		// marker moves to 2000 and its label reads 2000m. Only one step happens per call, so a
		// player far ahead is caught up at 1000 per ten seconds.
		if(milestonePosition < player.transform.position.z - 50)
		{
			milestonePosition = milestonePosition + 1000.0f;
			milestone.transform.FindChild("Meter").gameObject.GetComponent<TextMesh>().text = milestonePosition.ToString() + "m";
			milestone.transform.position = new Vector3(8.5f,2.75f,milestonePosition);
		}
	}

	/// <summary>
	/// Fades the first text in over about 20 frames, since t grows by 0.05 per frame. It then pins
	/// alpha at 1 because the float steps can stop just short of it.
	/// </summary>
	private IEnumerator Step1()
	{
		float t = 0;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
		textAlpha = 1.0f;
		tutorialStep = 1;
	}
	/// <summary>
	/// Fades the text out, then switches the step while the text is invisible, so OnGUI's new text
	/// fades in instead of popping.
	/// </summary>
	private IEnumerator Step2()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 2;
		t = 0;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
	}
	/// <summary>
	/// Fades out and then sets step 3. Update spawns the first obstacles on that step, and OnGUI
	/// shows no text for it.
	/// </summary>
	private IEnumerator Step3()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 3;
	}
	/// <summary>
	/// Fade-in only. Update has already moved the step to 5 before starting this coroutine.
	/// </summary>
	private IEnumerator Step4()
	{
		float t = 0.0f;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
		textAlpha = 1.0f;
	}
	/// <summary>
	/// Fades out, switches to step 6 while hidden, then fades the jump text in.
	/// </summary>
	private IEnumerator Step5()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 6;
		t = 0.0f;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
	}
	/// <summary>
	/// Fades out, then sets step 7, on which Update places the single jump obstacle.
	/// </summary>
	private IEnumerator Step6()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 7;
	}
	/// <summary>
	/// Fade-in only, for the step 9 text that Update has already set.
	/// </summary>
	private IEnumerator Step7()
	{
		float t = 0.0f;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
		textAlpha = 1.0f;
	}
	/// <summary>
	/// Fades out, switches to step 10 while hidden, then fades the gate text in.
	/// </summary>
	private IEnumerator Step8()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 10;
		t = 0.0f;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
	}
	/// <summary>
	/// Fades out, then sets step 11. Update then calls SetTurboBoost and places pool index 28.
	/// </summary>
	private IEnumerator Step9()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 11;
	}
	/// <summary>
	/// Fade-in only, for the step 13 text that Update has already set.
	/// </summary>
	private IEnumerator Step10()
	{
		float t = 0.0f;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
		textAlpha = 1.0f;
	}
	/// <summary>
	/// Switches to step 14 while the text is hidden, and sets each mana count to 1 before the shop
	/// text fades in.
	/// </summary>
	private IEnumerator Step11()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 14;
		globals.SetRedMana(1);
		globals.SetBlueMana(1);
		globals.SetWhiteMana(1);
		t = 0.0f;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
	}
	/// <summary>
	/// Fades out, switches to step 15 while hidden, then fades the final text in.
	/// </summary>
	private IEnumerator Step12()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			textAlpha = t;
			yield return true;
			t -= 0.05f;
		}
		textAlpha = 0.0f;
		tutorialStep = 15;
		t = 0.0f;
		while(t < 1.0f)
		{
			textAlpha = t;
			yield return true;
			t += 0.05f;
		}
	}
	/// <summary>
	/// Over about 50 frames (t grows by 0.02), the overlay becomes opaque while the text fades out.
	/// Then the tutorial flag is cleared and the mana counts are set from gameGUI's saved values,
	/// replacing the 1s from Step11. Time scale is reset to 1, and only after all of that is the
	/// scene changed.
	/// </summary>
	private IEnumerator Step13()
	{
		float t = 0.0f;
		while(t < 1.0f)
		{
			overlay.guiTexture.color = new Color(0.5f,0.5f,0.5f,t);
			textAlpha = 1.0f-t;
			yield return true;
			t += 0.02f;
		}
		globals.SetShowTutorial(false);
		globals.SetRedMana(gameGUI.redPowerSave);
		globals.SetBlueMana(gameGUI.bluePowerSave);
		globals.SetWhiteMana(gameGUI.whitePowerSave);
		Time.timeScale = 1.0f;
		Application.LoadLevel("GameScene");
	}
	/// <summary>
	/// Fades the overlay from opaque to clear over about 50 frames. Setting started then stops
	/// Update from re-placing it.
	/// </summary>
	private IEnumerator StartScene()
	{
		float t = 1.0f;
		while(t > 0.0f)
		{
			overlay.guiTexture.color = new Color(0.5f,0.5f,0.5f,t);
			yield return true;
			t -= 0.02f;
		}
		started = true;
	}
	
	void  OnGUI(){
		// Draws only during the tutorial, at the shared textAlpha. Steps 3, 7 and 11 have no text,
		// and step 0 shows the same text as step 1.
		if(globals.GetShowTutorial())
		{
			GUI.skin = mySkin;
			GUI.color = new Color(1,1,1,textAlpha);
			// These assignments change mySkin's label style itself, so every later user of the
			// skin sees the last alignment and size set here.
			mySkin.label.alignment = TextAnchor.MiddleCenter;
			if(tutorialStep == 0 || tutorialStep == 1)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"Wellcome to EverRun!\n");
				mySkin.label.fontSize = 15;
				// The prompt's y moves down as the text above it gains lines: 120 for one line,
				// 150 for two, 180 for four and 200 for five.
				GUI.Label(new Rect(0,120,960,600),"(press enter)");
			}
			if(tutorialStep == 2)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"Move left (A / Arrow Left)\nand Right(D / Arrow Right)\nto avoid obstacles\n and collect Mana.");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,180,960,600),"(press enter)");
			}
			if(tutorialStep == 4 || tutorialStep == 5)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"Well done!\n");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,120,960,600),"(press enter)");
			}
			if(tutorialStep == 6)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"Sometimes you have to\njump (Space) over obstacles.");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,150,960,600),"(press enter)");
			}
			if(tutorialStep == 8 || tutorialStep == 9)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"Well done!\n");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,120,960,600),"(press enter)");
			}
			if(tutorialStep == 10)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"On your way you will have to\n pass through gates.\nStay in the middle and\nuse Turbo Power (W / Arrow Up)\nto pass through them.");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,200,960,600),"(press enter)");
			}
			if(tutorialStep == 12 || tutorialStep == 13)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"Well done!\n");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,120,960,600),"(press enter)");
			}
			if(tutorialStep == 14)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"You can spend your collected mana\nto buy special items at the shop.\nTurbo Power (NUM-1 / 1)\nMana Magnet (NUM-2 / 2)\nInvincibility (NUM-3 / 3)");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,200,960,600),"(press enter)");
			}
			if(tutorialStep == 15 || tutorialStep == 16)
			{
				mySkin.label.fontSize = 20;				
				GUI.Label(new Rect(0,100,960,600),"Well done!\nYou are ready to start.");
				mySkin.label.fontSize = 15;
				GUI.Label(new Rect(0,150,960,600),"(press enter)");
			}
		}
	}
}
