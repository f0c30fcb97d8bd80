/*
 * When the static deadplayer flag is set, Update starts the end fade, hides the player, enables
 * the death sound and spawns the dead body at the player's position and rotation.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour
{
	
	public GameObject deadBodyPrefab;
	public GameObject deathSound;
	public GameObject runningSound;
	 
	public static bool deadplayer;
	public static bool loadBody = true;

	// Use this for initialization
	void Start ()
	{
		loadBody = true;
		deadplayer = false;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(deadplayer)
		{
			SceneFadeInOut.endStarting = true;

			// Deactivating stops later Updates, so only one body is spawned.
			gameObject.SetActive(false);
			deathSound.SetActive(true);
			Instantiate(deadBodyPrefab,transform.position,transform.rotation);
		}
		
		if(deadplayer)
		{
			runningSound.SetActive(false);
		}
	}
}
