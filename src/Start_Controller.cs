using UnityEngine;

/// <summary>
/// Restarts the named clip every frame.
/// </summary>
public class Start_Controller : MonoBehaviour {

	public Animation anim;

	// Use this for initialization
	void Start ()
	
	{
		// The clip is called again in Update too.
		anim.Play("New Animation");
	}
	
	// Update is called once per frame
	void Update ()
	{
		anim.Play("New Animation");
	}
}
