/*
 * Shop hub that shows the saved cash and offers accessories, weapons, start and back buttons. Each
 * button plays a click, waits 0.4 seconds, shows the activity indicator and loads another scene. A
 * player who arrives with 0 cash is given 1000 and shown a reward message for 8 seconds. Start
 * goes to GamePlay only once a control mode has been saved under Movement, and otherwise goes to
 * Settings. Back sets shopLevel so the menu skips its intro.
 */
using UnityEngine;
using System.Collections;

public class Shop_Controller : MonoBehaviour {

	private Vector3 scalegui;

	private float originalWidth = 1024;
	private float originalHeight = 768;

	public GUIStyle backbtn;
	public GUIStyle cashstyle;
	public GUIStyle startStyle;
	
	public GUIStyle weaponStyle;
	public GUIStyle accessoriesStyle;

	private int cash;

	public AudioClip buttonSound;

	private bool gift;

	public GUIStyle giftstyle;
	public AudioClip giftSound;

	private bool giftaudio = true;

	public static bool shopLevel;
	public static bool giftbg = false;
	
	void Awake()
	{
		shopLevel = false;
	}

	void Start()
	{
		shopLevel = false;

		audio.Play();

		giftaudio = true;

		giftbg = false;

		gift = false;

		// GetInt gives 0 for a missing key, so the first visit, or any visit with an empty
		// balance, earns the gift.
		if(PlayerPrefs.GetInt("cash") == 0)
		{
			gift = true;
			giftbg = true;
		}


	}

	void OnGUI()
	{
		// Read on every GUI pass, so the label shows the 1000 as soon as waitforGift saves it.
		cash = PlayerPrefs.GetInt("cash"); 

		scalegui.x = Screen.width / originalWidth; // calculate hor scale
		scalegui.y = Screen.height / originalHeight; // calculate vert scale
		scalegui.z = 1;
		Matrix4x4 guimat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);

		GUI.Label(new Rect(originalWidth - 160, 75, 120, 90),cash.ToString(),cashstyle);


		if(gift)
		{
			// OnGUI starts this on each pass while gift is true. giftaudio keeps the sound to one
			// play, and the cash check in waitforGift writes 1000 only while the balance is still
			// 0.
			base.StartCoroutine(waitforGift());

			
			GUI.Label(new Rect(originalWidth/2 - 200,originalHeight/2 + 170, 400,100),"You got 1000$ as reward", giftstyle );
		}

		if(GUI.Button(new Rect(originalWidth/2 - 243,originalHeight/2 - 155,233,243), string.Empty, accessoriesStyle))
		{
			base.StartCoroutine(waitforAccess());

		}
			
		if(GUI.Button(new Rect(originalWidth/2 + 10,originalHeight/2 - 155,233,243), string.Empty, weaponStyle))
		{
			base.StartCoroutine(waitforWeapon());
		}
		
		if(GUI.Button(new Rect(originalWidth-230,originalHeight - 70,225,59), string.Empty, startStyle))
		{

			base.StartCoroutine(waitforStart());
		}

		if(GUI.Button(new Rect(5,originalHeight - 70,200,59), string.Empty, backbtn))
		{
			shopLevel = true;

			base.StartCoroutine(waitforMenu());
		}

		GUI.matrix = guimat;
	}
	
	private IEnumerator waitforMenu()
	{
		audio.PlayOneShot(buttonSound);
		yield return new WaitForSeconds(.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		Application.LoadLevel("Menu");
		
	}

	private IEnumerator waitforStart()
	{
		Debug.Log("Game Start here Boy");
		audio.PlayOneShot(buttonSound);
		yield return new WaitForSeconds(.4f);

		// Movement 0 means no control mode is saved yet, so the player is sent to Settings to pick
		// one first.
		if(PlayerPrefs.GetInt("Movement") != 0)
		{
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();

			Application.LoadLevel("GamePlay");
		}
		else
		{
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();

			Application.LoadLevel("Settings");
		}
	}

	
	private IEnumerator waitforAccess()
	{
		audio.PlayOneShot(buttonSound);
		yield return new WaitForSeconds(.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		Application.LoadLevel("AccessShop");
		
	}
	
	private IEnumerator waitforWeapon()
	{
		audio.PlayOneShot(buttonSound);
		yield return new WaitForSeconds(.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		Application.LoadLevel("WeaponShop");
	}

	private IEnumerator waitforGift()
	{
		if(giftaudio) 
		{
			audio.PlayOneShot (giftSound);
			giftaudio= false;
		}

		if(PlayerPrefs.GetInt("cash") == 0)
		{
			PlayerPrefs.SetInt("cash",1000);
		}

		// After 8 seconds the reward message and giftbg are both cleared.
		yield return new WaitForSeconds(8);

		giftbg = false;

		gift = false;
	}

}
