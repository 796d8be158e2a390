using UnityEngine;

/// <summary>
/// The race's player car: the state that the race components read. Its driving is not in these scripts.
/// </summary>
public class carscript : MonoBehaviour {
	public static bool isGameOver;
	public static bool isLevelCleared;
	public static float carInitialSpeed;
}
