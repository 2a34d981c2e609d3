using UnityEngine;
using System.Collections;

/// <summary>
/// Black overlay over the whole screen. It starts opaque; FadeInOut fades it clear (direction 1) or
/// back to opaque (direction -1) over the given seconds of game time.
/// </summary>
public class FadeInOutScript : MonoBehaviour
{
	void Start ()
	{
		// Zero scale and a wide inset, placed above the other textures, as the overlays of Menu and
		// TerrainScript are.
		transform.localScale = new Vector3(0, 0, 0);
		transform.position = new Vector3(0.5f, 0.5f, 100f);
		guiTexture.pixelInset = new Rect(-600, -300, 2000, 600);
		guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 1f);
	}
	
	public void FadeInOut(float seconds, int direction)
	{
		StartCoroutine(Fade(seconds, direction));
	}
	
	IEnumerator Fade(float seconds, int direction)
	{
		for (float t = 0; t < seconds; t += Time.deltaTime)
		{
			float alpha = t / seconds;
			if (direction == 1)
			{
				alpha = 1f - alpha;
			}
			guiTexture.color = new Color(0.5f, 0.5f, 0.5f, alpha);
			yield return true;
		}
		guiTexture.color = new Color(0.5f, 0.5f, 0.5f, direction == 1 ? 0f : 1f);
	}
}
