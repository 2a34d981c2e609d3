// The engine's part, not the game: builds each scene from the objects that the scripts look up by
// name or have assigned to their public fields, with blank placeholder assets (no art, no sound).
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Logo", BuildLogo);
		Engine.AddScene("Intro", BuildIntro);
		Engine.AddScene("Menu", BuildMenu);
		Engine.AddScene("GameScene", BuildGameScene);
	}
	
	// Global and KongregateAPI keep themselves across loads, so only this scene makes them.
	static void BuildLogo()
	{
		new GameObject("Global").AddComponent<Global>();
		new GameObject("KongregateAPI").AddComponent<KongregateAPI>();
		Blank(new GameObject("Logo").AddComponent<Logo>());
	}
	
	static void BuildIntro()
	{
		GameObject introObject = new GameObject("Intro");
		introObject.AddComponent<AudioSource>().clip = new AudioClip("Intro", 41f);
		Intro intro = introObject.AddComponent<Intro>();
		Blank(intro);
		for (int i = 1; i <= 6; i++)
		{
			GameObject cameraObject = new GameObject("Camera0" + i);
			cameraObject.AddComponent<AudioListener>();
			typeof(Intro).GetField("camera0" + i).SetValue(intro, cameraObject.AddComponent<Camera>());
		}
		new GameObject("Player");
		new GameObject("TheForce");
		GameObject blackFade = new GameObject("BlackFade");
		blackFade.AddComponent<GUITexture>().texture = new Texture();
		blackFade.guiTexture.texture.name = "Black";
		blackFade.AddComponent<FadeInOutScript>();
		new GameObject("Gravestone03");
	}
	
	static void BuildMenu()
	{
		Blank(new GameObject("Menu").AddComponent<Menu>());
		new GameObject("Main Camera").AddComponent<Camera>();
	}
	
	static void BuildGameScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject player = new GameObject("Player");
		player.AddComponent<Player>();
		player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		player.AddComponent<Renderer>();
		
		// TerrainScript.Start calls into the labels that GameGUI.Start makes.
		GameObject world = new GameObject("World");
		Blank(world.AddComponent<GameGUI>());
		TerrainScript terrainScript = world.AddComponent<TerrainScript>();
		Blank(terrainScript);
		
		GameObject milestone = new GameObject("Milestone");
		GameObject meter = new GameObject("Meter");
		meter.transform.parent = milestone.transform;
		meter.AddComponent<TextMesh>();
		
		for (int i = 1; i <= 5; i++)
		{
			GameObject terrain = Template("terrain0" + i);
			terrain.AddComponent<Terrain>();
			typeof(TerrainScript).GetField("terrain0" + i).SetValue(terrainScript, terrain);
		}
		for (int i = 1; i <= 29; i++)
		{
			typeof(TerrainScript).GetField("obstacle" + i).SetValue(terrainScript, Obstacle(i));
		}
		
		Engine.AddResource("stones", new AudioClip("stones", 1f));
		Engine.AddResource("Signal", new AudioClip("Signal", 1f));
		foreach (string name in new string[] { "Dust", "RedGhost", "BlueGhost", "PicUpMana" })
		{
			GameObject effect = Template(name);
			effect.AddComponent<ParticleSystem>();
			Engine.AddResource(name, effect);
		}
	}
	
	// An obstacle template, placed by TerrainScript at (-25, 0, z): a low stone in one lane (x -4, 0
	// or 4) and a Mana pickup in another. Every fourth stone from the first rises as a Gravestone,
	// every fourth from the third slides as a GravestoneMove; obstacle14 is the gate.
	static GameObject Obstacle(int number)
	{
		GameObject obstacle = Template("obstacle" + number);
		GameObject stone = Part(obstacle.transform, "Stone", new Vector3(25 + (number % 3 - 1) * 4, number % 4 == 1 ? -1.9f : 0f, 0));
		stone.AddComponent<Collider>().size = new Vector3(2, 1, 2);
		if (number % 4 == 1)
		{
			stone.AddComponent<Gravestone>();
		}
		else if (number % 4 == 3)
		{
			stone.AddComponent<GravestoneMove>();
		}
		GameObject mana = Part(obstacle.transform, "Mana", new Vector3(25 + ((number + 1) % 3 - 1) * 4, 0.5f, 0));
		mana.AddComponent<Collider>();
		mana.AddComponent<ParticleSystem>();
		Blank(mana.AddComponent<Mana>());
		if (number == 14)
		{
			Blank(obstacle.AddComponent<Gate>());
			Transform tomb = Part(obstacle.transform, "Tomb04_e", new Vector3(25, 0, 0)).transform;
			Part(tomb, "Fence_L", new Vector3(-2, 0, 0)).transform.localRotation = Quaternion.Euler(270, 289, 0);
			Part(tomb, "Fence_R", new Vector3(2, 0, 0)).transform.localRotation = Quaternion.Euler(270, 71, 0);
		}
		return obstacle;
	}
	
	static GameObject Part(Transform parent, string name, Vector3 localPosition)
	{
		GameObject part = new GameObject(name);
		part.transform.parent = parent;
		part.transform.localPosition = localPosition;
		part.AddComponent<Renderer>();
		return part;
	}
	
	static GameObject Template(string name)
	{
		GameObject template = new GameObject(name);
		template.SetActive(false);
		return template;
	}
	
	// Fills each unset public asset field of a script with a blank placeholder.
	static void Blank(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.GetValue(script) != null)
			{
				continue;
			}
			if (field.FieldType == typeof(Texture))
			{
				Texture texture = new Texture();
				texture.name = field.Name;
				field.SetValue(script, texture);
			}
			else if (field.FieldType == typeof(GUISkin))
			{
				field.SetValue(script, new GUISkin());
			}
			else if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(script, new AudioClip(field.Name, 2f));
			}
		}
	}
}
