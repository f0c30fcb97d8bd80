/*
 * Draws the main menu with immediate-mode GUI scaled from a 1024x768 layout. Until
 * Menu_Animation.menuGUI turns true it shows only a brightness hint. After that it shows either
 * the exit dialog, opened by the Escape key, or the cash, high score and kill totals read from
 * PlayerPrefs together with the play, settings, more and rate buttons. The play and settings
 * buttons start coroutines that play a click, wait 0.4 seconds, show the large activity indicator
 * and then load the Shop or Settings scene.
 */
using UnityEngine;
using System.Collections;

public class Menu_script : MonoBehaviour {

	private Vector3 scale;

	public AudioClip btnaudio;
	/// <summary>
	/// Set true in Awake and cleared after the first click sound from the play or settings
	/// coroutine, so only one of those presses in this scene plays the sound.
	/// </summary>
	private bool playaudio = true;

	public GUIStyle btnstyle;
	public GUIStyle playstyle;
	public GUIStyle morestyle;
	public GUIStyle ratestyle;
	public GUIStyle settingstyle;

	public Texture logo;

	public Texture blackstrip;
	
	private float originalWidth = 1024;
	private float originalHeight = 768;

	public Texture exitbg;

	public GUIStyle yesstyle;
	public GUIStyle nostyle;

	public GUIStyle visualstyle;
	
	private bool exitdialogue;

	public GUIStyle labelStyle;
	public GUIStyle labelTextStyle;
	public GUIStyle crossbtn;

	public GameObject playbtn;

	private float Accelerationturn;

	public Texture cashtextre;

	void Awake()
	{
		playaudio = true;

		// WaitForSeconds uses scaled time, so a time scale of 0 carried over from another scene
		// would keep the scene-loading coroutines from ever finishing.
		Time.timeScale = 1;
		exitdialogue = false;
		
		// Keeps the screen from dimming or sleeping while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Update()
	{
		// Escape, which is the Android back key, only opens the dialog; the dialog's own buttons
		// decide whether to quit.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			exitdialogue = true;
		}
	}

	public GUITexture playbutton;
	public Texture[] playbuttonTexture;
	
	void OnGUI()
	{
		//Scale GUI from 1024 to screen size
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		

		// Coordinates are in 1024x768 layout units, so the 600-wide logo placed at x = 399 ends 25
		// units from the right edge.
		GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),blackstrip);
		GUI.DrawTexture(new Rect(originalWidth - 625,80,600,150),logo);

		if(!Menu_Animation.menuGUI)
		{
			GUI.Label(new Rect(originalWidth - 400 ,originalHeight - 100 , 300 , 100) , "Enhance brightness for best visuals", visualstyle);
			playbtn.SetActive(false);
		}

		if(Menu_Animation.menuGUI)
		{
			// The cross button clears exitdialogue, and the !exitdialogue block below then draws
			// the stats and buttons in the same pass.
			if(exitdialogue)
			{
				playbtn.SetActive(false);
				
				GUI.DrawTexture(new Rect(originalWidth/2 - 340,originalHeight/2 - 172.5f , 680 , 385 ), exitbg);
				
				// Yes opens the game's store page, and No quits the application.
				if(GUI.Button(new Rect(originalWidth/2 - 258,originalHeight/2 + 90,228,70), string.Empty, yesstyle))
				{
					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.jungle.survival");
				}
				
				if(GUI.Button(new Rect(originalWidth/2 + 30,originalHeight/2 + 90 ,228 ,70), string.Empty, nostyle))
				{
					Application.Quit();
				}
				
				if(GUI.Button(new Rect(originalWidth/2 - 380 , originalHeight/2 - 200 , 90,90),string.Empty, crossbtn))
				{
					exitdialogue = false;

				}

			}
			
			
			if(!exitdialogue)
			{
				GUI.DrawTexture(new Rect(350, originalHeight - 75, 60, 50), cashtextre);
				
				// PlayerPrefs.GetInt returns 0 for a missing key, so a new install shows 0 for
				// cash, score and kills.
				GUI.Label(new Rect(420, originalHeight - 90, 60, 80), PlayerPrefs.GetInt("cash").ToString() ,labelTextStyle);
			
				GUI.Label(new Rect(550, originalHeight - 90, 60, 80), "Highest Score : " ,labelStyle);
				GUI.Label(new Rect(720, originalHeight - 90, 100, 80), PlayerPrefs.GetInt("HighScore").ToString() ,labelTextStyle);
			
				GUI.Label(new Rect(originalWidth- 180, originalHeight - 90, 60, 80), "Kills : " ,labelStyle);
				GUI.Label(new Rect(originalWidth- 100, originalHeight - 90, 100, 80), PlayerPrefs.GetInt("TotalKills").ToString() ,labelTextStyle);

				// The button starts a coroutine instead of loading the scene straight away, which
				// gives the click sound 0.4 seconds to play first.
				if(GUI.Button(new Rect(120,originalHeight - 345,236,94), string.Empty , playstyle))
				{
					base.StartCoroutine(waitforlevelsound());				 
				}

			
				if(GUI.Button(new Rect(14 , originalHeight - 345 , 104 , 102) ,string.Empty , settingstyle))
				{
					base.StartCoroutine(waitforControlsound());
				}
			
			
				if(GUI.Button(new Rect(14 , originalHeight - 230 , 104 , 102) ,string.Empty , morestyle))
				{
					// The more and rate buttons play the click every time, unlike play and
					// settings, which check playaudio.
					audio.PlayOneShot(btnaudio);
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=EXAMPLE+GAMES");
				}
			
				if(GUI.Button(new Rect(14 , originalHeight - 115 , 104 , 102) ,string.Empty , ratestyle))
				{
					audio.PlayOneShot(btnaudio);
					Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.jungle.survival"); 
					}
			}
		}
		GUI.matrix = svMat; // restore matrix

	}

	private IEnumerator waitforlevelsound()
	{
		Debug.Log("Play Button");
		if(playaudio)
		{
			audio.PlayOneShot(btnaudio);
			playaudio = false;
		}
		yield return new WaitForSeconds(.4f);

		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		Application.LoadLevel("Shop");
	}	

	private IEnumerator waitforControlsound()
	{
		if(playaudio)
		{
			audio.PlayOneShot(btnaudio);
			playaudio = false;
		}
		yield return new WaitForSeconds(.4f);
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		Application.LoadLevel("Settings");
	}
}
