/*
 * Tree trigger that does nothing while GUI_Controller.savePlayerDeath is set. Otherwise, a player
 * touching it dies once safeCollision reaches 0. With safe collisions left, one is spent instead,
 * camAnimation.collisionanimation is set, and the last character of the access_ string in
 * PlayerPrefs is dropped.
 */
using UnityEngine;
using System.Collections;

public class TreeCollider : MonoBehaviour
{
	private string items;

	void OnTriggerEnter(Collider col)
	{
		if(!GUI_Controller.savePlayerDeath)
		{
			if(col.transform.tag == "Player")
			{
				if(GUI_Controller.safeCollision <= 0)
				{
					collider.enabled = false;
					
					PlayerDeath.deadplayer = true;

					GUI_Controller.treeCollision = true;
					
					base.StartCoroutine(waitforRestart());
				}
				else
				{
					GUI_Controller.safeCollision--;

					camAnimation.collisionanimation = true;

					items = PlayerPrefs.GetString("access_");
					// Drops the final character, for example "abc" becomes "ab".
					items = items.Remove(items.Length-1);
					PlayerPrefs.SetString("access_",items);
				}
			}	
		}		
	}
	
	private IEnumerator waitforRestart()
	{
		
		yield return new WaitForSeconds(6);

	}
	
	
}
