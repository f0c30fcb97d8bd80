/*
 * Plays the menu's intro. The object flies through five waypoint transforms in turn, types three
 * captions letter by letter, and hides dog and zombie objects as it passes them. The static
 * menuGUI flag ends the intro, and Menu_script reads it to decide when to show the menu. It turns
 * true on a mouse click, on a touch, on arrival at the last waypoint, or in Start when the shop,
 * gameplay or settings flag is set. Update drives both the waypoint state no and the caption state
 * textno, and the waitfor coroutines move them forward after a delay.
 */
using UnityEngine;
using System.Collections;

public class Menu_Animation : MonoBehaviour
{
	private Vector3 scale;

	public Transform point1;
	public Transform point2;
	public Transform point3;
	public Transform point4;
	public Transform point5;

	private float distance;

	public GameObject point2dog1;
	public GameObject point2dog2;

	public GameObject point3dog1;
	public GameObject point3dog2;
	public GameObject point3dog3;

	public GameObject point4zombie1;
	public GameObject point4zombie2;
	public GameObject point4zombie3;
	public GameObject point4zombie4;
	
	public static bool menuGUI = false;
	
	private float originalWidth = 1024;
	private float originalHeight = 768;
	
	/// <summary>
	/// Index of the waypoint being flown to, from 1 to 5. Update reads it each frame and the
	/// waitfor coroutines move it forward.
	/// </summary>
	private int no = 1;
	private string message1 = "Your Jungle Camp is in \ndanger.";
	private string message2 = "Infected Dogs and Zombies \nknow you are here.";
	private string message3 = "Run if you can!";
	private string currentWord = string.Empty;
	public float letterPause = 0.001f;
	/// <summary>
	/// Selects which caption Update types next. It is paired with isCalled, which stops the same
	/// caption coroutine from starting again every frame until a waitfor coroutine clears it.
	/// </summary>
	private int textno = 1;

	private bool isCalled;

	/// <summary>
	/// textshow and textshow2 let the switch to caption 2 and to caption 3 happen only once each,
	/// so a later run of the same wait leaves the current caption alone.
	/// </summary>
	private bool textshow = true;
	private bool textshow2 = true;
	
	void Start ()
	{
		no = 1;
		textno = 1;
		
		menuGUI = false;

		textshow = true;
		textshow2 = true;

		// Coming back from the shop, gameplay or settings scene leaves the matching static flag
		// set, so the intro is skipped and the menu shows at once.
		if(Shop_Controller.shopLevel)
		{
			menuGUI = true;
		}
		else if(GUI_Controller.gameplayLevel)
		{
			menuGUI = true;
		}
		else if(Setting_Controller.settingLevel)
		{
			menuGUI = true;
		}
		else
		{
			menuGUI = false;
		}



	}
	
	//TYPEWRITER TEXT START ----------------------
	private IEnumerator TypeText1()
	{
		// Appends one character per frame, since yield return 0 resumes on the next frame. The 31
		// characters of message1 therefore take about half a second at 60 fps.
		foreach (char letter in message1.ToCharArray()) 
		{
			
			currentWord += letter;
			yield return 0;
		}
	}
	
	private IEnumerator TypeText2()
	{
		foreach (char letter in message2.ToCharArray()) 
		{
			
			currentWord += letter;
			yield return 0;
		}
	}
	
	private IEnumerator TypeText3()
	{
		foreach (char letter in message3.ToCharArray()) 
		{
			
			currentWord += letter;
			yield return 0;
		}
	}
	//TYPEWRITER TEXT END ------------------------

	public GUIStyle Tesxtstyles;
		void OnGUI()
	{
		// Scales the 1024x768 layout to the screen. On a 2048x1536 screen both factors are 2, so
		// the caption rect at (15, 434) draws at (30, 868).
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		

		if(!menuGUI)
		{
			GUI.Label(new Rect(15,originalHeight/2 + 50,200,30),currentWord, Tesxtstyles);
		}

		GUI.matrix = svMat; // restore matrix

	}

	void Update()
	{
		if(!menuGUI)
		{
			if(textno == 1)
			{
				if(!isCalled)
				{
					isCalled = true;
					base.StartCoroutine(TypeText1());
				}
			}
			else if(textno == 2)
			{
				if(!isCalled)
				{
					isCalled = true;
					base.StartCoroutine(TypeText2());
				}
			}
			else if(textno == 3 && !isCalled)
			{
				isCalled = true;
				base.StartCoroutine(TypeText3());
			}
		}

		// Any click or touch skips the intro, and the menuGUI block below takes effect in this
		// same frame.
		if(Input.GetMouseButtonDown(0))
		{
			menuGUI = true;
		}

		if(Input.touchCount > 0)
		{
			menuGUI = true;
		}

		if(menuGUI)
		{
			// While the menu is shown, the object is held at the first waypoint and every dog and
			// zombie is hidden again each frame.
			transform.position = point1.position;
			transform.rotation = point1.rotation;

			point2dog1.SetActive(false);
			point2dog2.SetActive(false);

			point3dog1.SetActive(false);
			point3dog2.SetActive(false);
			point3dog3.SetActive(false);

			point4zombie1.SetActive(false);
			point4zombie2.SetActive(false);
			point4zombie3.SetActive(false);
			point4zombie4.SetActive(false);
		}

		if(!menuGUI)
		{
			if(no == 1)
			{
				distance = (point1.position - transform.position).magnitude;

				if(distance > 2)
				{
					Vector3 direction = point1.position - transform.position;
					// Slerp with t = 2 * deltaTime turns a share of the remaining angle each
					// frame, about 3% at 60 fps. The object moves along its current forward axis
					// at 3.5 units per second, so the path curves in toward the waypoint rather
					// than going straight at it.
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 2 * Time.deltaTime);
					transform.position += transform.forward * 3.5f * Time.deltaTime;
				}
				else
				{
					// Within 2 units of the first waypoint, waitforone moves on to waypoint 2
					// after 3 seconds and switches to caption 2.
					base.StartCoroutine(waitforone());
				}
			}

			if(no == 2)
			{
				distance = (point2.position - transform.position).magnitude;

				if(distance > 5)
				{
					Vector3 direction = point2.position - transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 2 * Time.deltaTime);
					transform.position += transform.forward * 3.5f * Time.deltaTime;
				}
				else
				{
					base.StartCoroutine(waitfortwo());
				}
			}

			if(no == 3)
			{
				distance = (point3.position - transform.position).magnitude;

				if(distance > 5)
				{
					Vector3 direction = point3.position - transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 2 * Time.deltaTime);
					// The last three legs move at 4.5 units per second instead of 3.5.
					transform.position += transform.forward * 4.5f * Time.deltaTime;
				}
				else
				{
					base.StartCoroutine(waitforthree());
				}
			}

			if(no == 4)
			{
				distance = (point4.position - transform.position).magnitude;

				if(distance > 5)
				{
					Vector3 direction = point4.position - transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 2 * Time.deltaTime);
					transform.position += transform.forward * 4.5f * Time.deltaTime;
				}
				else
				{
					base.StartCoroutine(waitforfour());
				}
			}

			if(no == 5)
			{
				distance = (point5.position - transform.position).magnitude;

				// The final waypoint needs the object within 1 unit. Arriving ends the intro the
				// same way a click does, and also hides the zombies.
				if(distance > 1)
				{
					Vector3 direction = point5.position - transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 2 * Time.deltaTime);
					transform.position += transform.forward * 4.5f * Time.deltaTime;
				}
				else
				{
					menuGUI = true;

					point4zombie1.SetActive(false);
					point4zombie2.SetActive(false);
					point4zombie3.SetActive(false);
					point4zombie4.SetActive(false);
				}
			}
		}
	}

	private IEnumerator waitforone()
	{
		yield return new WaitForSeconds(3);

		// Clearing currentWord, setting textno and resetting isCalled together make Update start
		// TypeText2 on its next frame.
		if(textshow)
		{
			currentWord = string.Empty;
			textno = 2;
			isCalled = false;
			textshow = false;
		}

		no = 2;
	}

	private IEnumerator waitfortwo()
	{
		yield return new WaitForSeconds(2);

		no = 3;
	}

	private IEnumerator waitforthree()
	{
		// The dogs at waypoint 2 are hidden at once, before the 2-second wait.
		point2dog1.SetActive(false);
		point2dog2.SetActive(false);

		yield return new WaitForSeconds(2);

		if(textshow2)
		{
			currentWord = string.Empty;
			textno = 3;
			isCalled = false;
			textshow2 = false;
		}

		no = 4;
	}

	private IEnumerator waitforfour()
	{
		// The dogs at waypoint 3 are hidden at once, before the 3-second wait and the move to
		// waypoint 5.
		point3dog1.SetActive(false);
		point3dog2.SetActive(false);
		point3dog3.SetActive(false);

		yield return new WaitForSeconds(3);

		no = 5;
	}
}
