using UnityEngine;

/// <summary>
/// The gameplay HUD's flags that other scripts read and set; the rest of play is not in this project.
/// </summary>
public class GUI_Controller : MonoBehaviour
{
	public static bool gameplayLevel;
	public static bool saveMeReloaded;
	public static bool missionfailed;
	public static bool savePlayerDeath;
	public static bool treeCollision;

	/// <summary>
	/// Spare lives: each one absorbs a tree hit.
	/// </summary>
	public static int safeCollision;
}
