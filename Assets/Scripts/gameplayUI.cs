using UnityEngine;

/// <summary>
/// The race's pause screen: the state that the menu and race components read. The screen itself is
/// not in these scripts.
/// </summary>
public class gameplayUI : MonoBehaviour {
	public static bool isGamePaused;
	public static bool isToMenu;
}
