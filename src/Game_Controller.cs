using UnityEngine;

/// <summary>
/// Gameplay's flag that ScreenFade_New sets once the screen is dark enough to move on.
/// </summary>
public class Game_Controller : MonoBehaviour
{
	public static bool loadScene;
}
