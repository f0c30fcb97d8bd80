/*
 * Settings screen where the player picks a control mode, stored under the PlayerPrefs key
 * Movement: 1 for the tilt option, 2 for the rotate option, and 0 when none has been chosen yet.
 * The chosen option is drawn with its selected style as a button whose click is ignored. Back and
 * Start each play a click, wait one second, show the activity indicator and then load the Menu or
 * GamePlay scene.
 */
using UnityEngine;
using System.Collections;

public class Setting_Controller : MonoBehaviour {

	private Vector3 scalegui;

	private float originalWidth = 1024;
	private float originalHeight = 768;

	public GUIStyle backbtn;
	public GUIStyle startStyle;
	public GUIStyle tilt;
	public GUIStyle tiltSelected;
	public GUIStyle rotate;
	public GUIStyle rotateSelected;

	public AudioClip buttonSound;

	public static bool settingLevel = false;
	// Use this for initialization
	void Start ()
	{
		settingLevel = false;	
	}
	
	void OnGUI()
	{
		scalegui.x = Screen.width / originalWidth; // calculate hor scale
		scalegui.y = Screen.height / originalHeight; // calculate vert scale
		scalegui.z = 1;
		Matrix4x4 guimat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);

		// The three checks are separate ifs, so a click that changes Movement is seen by the later
		// checks in the same pass. For example, from 0, clicking tilt sets 1, and the Movement ==
		// 1 block also runs before this pass ends.
		if(PlayerPrefs.GetInt("Movement") == 0)
		{
			if(GUI.Button(new Rect(originalWidth/2 - 315,originalHeight/2 - 100,307,328), string.Empty,tilt))
			{
				PlayerPrefs.SetInt("Movement",1);
			}

			if(GUI.Button(new Rect(originalWidth/2 + 8,originalHeight/2 - 100,307,328), string.Empty,rotate))
			{
				PlayerPrefs.SetInt("Movement",2);
			}
		}
		if(PlayerPrefs.GetInt("Movement") == 2 )
		{
			if(GUI.Button(new Rect(originalWidth/2 - 315,originalHeight/2 - 100,307,328), string.Empty,tilt))
			{
				PlayerPrefs.SetInt("Movement",1);
			}

			GUI.Button(new Rect(originalWidth/2 + 8,originalHeight/2 - 100,307,328), string.Empty,rotateSelected);
		}
		if(PlayerPrefs.GetInt("Movement") == 1)
		{
			if(GUI.Button(new Rect(originalWidth/2 + 8,originalHeight/2 - 100,307,328), string.Empty,rotate))
			{
				PlayerPrefs.SetInt("Movement",2);
			}

			GUI.Button(new Rect(originalWidth/2 - 315,originalHeight/2 - 100,307,328), string.Empty,tiltSelected);
		}

		if(GUI.Button(new Rect(5,originalHeight - 70,200,59), string.Empty, backbtn))
		{
			// Tells Menu_Animation on the menu scene to skip its intro.
			settingLevel = true;

			base.StartCoroutine(waitforMenu());
		}

		if(GUI.Button(new Rect(originalWidth-230,originalHeight - 70,225,59), string.Empty, startStyle))
		{
			base.StartCoroutine(waitforStart());
		}
		
		GUI.matrix = guimat;

	}

	private IEnumerator waitforMenu()
	{
		audio.PlayOneShot(buttonSound);
		yield return new WaitForSeconds(1);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		Application.LoadLevel("Menu");
		
	}

	
	private IEnumerator waitforStart()
	{
		audio.PlayOneShot(buttonSound);
		yield return new WaitForSeconds(1);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		Application.LoadLevel("GamePlay");
		
	}
}
