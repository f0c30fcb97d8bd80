using UnityEngine;

/// <summary>
/// The camera's flag that TreeCollider sets when a spare life absorbs a hit.
/// </summary>
public class camAnimation : MonoBehaviour
{
	public static bool collisionanimation;
}
