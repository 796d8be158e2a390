using UnityEngine;

/// <summary>
/// Level choice: tapping a level ("level1" .. "level16") keeps its name for car selection and the
/// loading scene, then opens car selection.
/// </summary>
public class levelselection : MonoBehaviour {
	public static string selectedLevel;
	public ObserverCollider [] allColliders;

	void Start ()
	{
		foreach (ObserverCollider col in allColliders)
			col.TouchUp += new ObserverColliderTouchEventHandler (processButtonsUp);
	}

	public void processButtonsUp (ObserverTouch source)
	{
		selectedLevel = source.TouchCollider.name;
		Application.LoadLevel ("carselection");
	}
}
