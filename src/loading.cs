using UnityEngine;

/// <summary>
/// The Loading scene's script. Only the scene name to load next is part of this code; the menu sets
/// it before it loads the Loading scene.
/// </summary>
public class loading : MonoBehaviour
{
	public static string levelname;
}
