// Stand-in for the Unity engine: no rendering, no sound output, no real physics.
// GUI, audio and the plain components the scripts use.

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	// Nothing is drawn: the labels of the last OnGUI pass are kept with their colour.
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		public static void Label(Rect position, string text)
		{
			Engine.AddLabel(text, color);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The scale is zero wherever the scripts use one, so the rectangle is the inset moved to
		// the viewport position.
		public bool HitTest(Vector3 screenPosition, Camera camera)
		{
			Vector3 anchor = transform.position;
			Rect area = new Rect(anchor.x * Screen.width + pixelInset.x, anchor.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return area.Contains(screenPosition);
		}
	}

	public class AudioClip : Object
	{
		private float clipLength;

		public AudioClip(string name, float length)
		{
			this.name = name;
			clipLength = length;
		}

		public float length
		{
			get { return clipLength; }
		}
	}

	// No sound: a playing source's time runs on with unscaled frame time to the clip's length.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public float time;
		private bool playing;
		private float delay = -1f;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			delay = -1f;
			playing = true;
			time = 0f;
			Engine.AddSound(clip);
		}

		public void PlayDelayed(float delay)
		{
			this.delay = delay;
		}

		public void Stop()
		{
			delay = -1f;
			playing = false;
			time = 0f;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Engine.AddSound(clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Engine.AddSound(clip);
		}

		internal void Step(float seconds)
		{
			if (delay >= 0f)
			{
				delay -= seconds;
				if (delay <= 0.0001f)
				{
					Play();
				}
				return;
			}
			if (playing && clip != null)
			{
				time += seconds;
				if (time >= clip.length)
				{
					time = loop ? time - clip.length : 0f;
					playing = loop;
				}
			}
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.FindCamera(); }
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Terrain : Component
	{
		private Terrain left;
		private Terrain top;
		private Terrain right;
		private Terrain bottom;

		public Terrain leftNeighbor { get { return left; } }
		public Terrain topNeighbor { get { return top; } }
		public Terrain rightNeighbor { get { return right; } }
		public Terrain bottomNeighbor { get { return bottom; } }

		public void SetNeighbors(Terrain left, Terrain top, Terrain right, Terrain bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// A box of the given size about the object's position; no physics.
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
