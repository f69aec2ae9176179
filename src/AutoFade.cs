using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the screen out to a colour, loads a level, then fades back in. Lives across the load.
/// </summary>
public class AutoFade : MonoBehaviour {

	private static AutoFade fading;
	private Texture2D fadeTexture;
	private Color fadeColor;
	private float alpha = 0;

	/// <summary>
	/// A call made while a fade runs is ignored, so a caller in every frame loads the level once.
	/// </summary>
	public static void LoadLevel(int level, float fadeOutTime, float fadeInTime, Color color)
	{
		if(fading)
		{
			return;
		}

		GameObject go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		fading = go.AddComponent<AutoFade>();
		fading.fadeColor = color;
		fading.StartCoroutine(fading.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(int level, float fadeOutTime, float fadeInTime)
	{
		fadeTexture = new Texture2D(1, 1);

		while(alpha < 1)
		{
			alpha = Mathf.Clamp01(alpha + Time.deltaTime / fadeOutTime);
			yield return 0;
		}

		Application.LoadLevel(level);

		while(alpha > 0)
		{
			alpha = Mathf.Clamp01(alpha - Time.deltaTime / fadeInTime);
			yield return 0;
		}

		Destroy(gameObject);
	}

	void OnGUI()
	{
		//Cover the whole screen in the colour
		GUI.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
