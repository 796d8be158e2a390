// Stand-in for the effect plug-in's base class: runtime speed changes handed to an object reach each
// effect on it and below it. An effect keeps the last rate it was given, for the host to show.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour {
	public float speedRate = 1;

	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) => speedRate = fSpeedRate;

	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate) {
		foreach (NcEffectBehaviour effect in target.GetComponentsInChildren<NcEffectBehaviour>()) effect.OnUpdateEffectSpeed(fSpeedRate, true);
	}

	// The host's way in: `send OBJECT AdjustSpeed RATE`.
	public void AdjustSpeed(float fSpeedRate) => AdjustSpeedRuntime(gameObject, fSpeedRate);
}
