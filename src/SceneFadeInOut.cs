using UnityEngine;

/// <summary>
/// Full-screen GUITexture fade: clears at scene start, fades to black on death and then flags
/// mission failed.
/// </summary>
public class SceneFadeInOut : MonoBehaviour
{
	public static bool endStarting;
	public static bool sceneStarting = true;			// Whether or not the scene is still fading in.
	
	public AudioClip dogsound;
	public GameObject dogEatingAudio;

	private float fadeSpeed = 2.5f;
	public static bool savemeCalled;
	private bool soundmode = true;
	
	void Awake()
	{
		savemeCalled = false;
		dogEatingAudio.SetActive(false);
		sceneStarting = true;
		endStarting = false;

		// Stretches the texture across the screen in pixels.
		guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
	}

	
	
	void Update()
	{
		// If the scene is starting...
		if(sceneStarting)
		{		
			// After a save-me revive the fade-in is faster.
			if(savemeCalled)
			{
				SaveMeStartScene ();
			}
			else
			{
				endStarting = false;
				StartScene ();
			}

		}

		if(endStarting)
		{
			// With a save-me reload pending, the end fade is cancelled and the fade-in runs again.
			if(!GUI_Controller.saveMeReloaded)
			{
				sceneStarting = false;

				EndScene ();
			}
			else
			{
				sceneStarting = true;
				endStarting = false;
			}
		}
	}
	
	
	void SaveMeFadeToClear ()
	{
		// Lerp the colour of the texture between itself and transparent.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, 5f * Time.deltaTime);
	}
	
	
	void FadeToClear ()
	{
		// Lerp the colour of the texture between itself and transparent.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	
	void FadeToBlack ()
	{
		// Lerp the colour of the texture between itself and black.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, 0.2f * Time.deltaTime);
	}
	
	void SaveMeStartScene()
	{
		// Cleared at the start and again once the fade is done.
		GUI_Controller.saveMeReloaded = false;
		// Fade the texture to clear.
		SaveMeFadeToClear();
		
		// If the texture is almost clear...
		if(guiTexture.color.a <= 0.05f)
		{
			// ... set the colour to clear and disable the GUITexture.
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			
			// The scene is no longer starting.
			sceneStarting = false;
			savemeCalled = false;
			GUI_Controller.saveMeReloaded = false;
		}
	}

	void StartScene()
	{
		GUI_Controller.saveMeReloaded = false;
		// Fade the texture to clear.
		FadeToClear();
		
		// If the texture is almost clear...
		if(guiTexture.color.a <= 0.05f)
		{
			// ... set the colour to clear and disable the GUITexture.
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			
			// The scene is no longer starting.
			sceneStarting = false;
			GUI_Controller.saveMeReloaded = false;
		}
	}
	
	
	public void EndScene()
	{
		// Make sure the texture is enabled.
		guiTexture.enabled = true;
		
		// Start fading towards black.
		FadeToBlack();
		
		
		// If the screen is almost black...
		if(guiTexture.color.a >= 0.4f)
		{
			GUI_Controller.missionfailed = true;
		}

		if(guiTexture.color.a >=0.2f)
		{
			dogEatingAudio.SetActive(true);
		}
	}
}
