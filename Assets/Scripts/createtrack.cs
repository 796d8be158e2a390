using UnityEngine;

/// <summary>
/// The race's track builder: the counts of pooled scenery, traffic and road patches that the
/// recycling components lower. The building itself is not in these scripts.
/// </summary>
public class createtrack : MonoBehaviour {
	public static int cntEnvObjects;
	public static int totalTrafficVehicles;
	public static int cntRoadPatch;
}
