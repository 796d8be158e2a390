/*
 * Provides small helpers for particle effects. NcDetachObject passes runtime speed changes on to a
 * linked object. NcDontActive switches its own game object back off whenever it wakes or is
 * enabled. NcDisableDelayActive has no members of its own.
 */
using UnityEngine;

// ------------------------------------------------------------------------------------------
public class NcDetachObject : NcEffectBehaviour
{
	public GameObject m_LinkGameObject = null;

	// -------------------------------------------------------------------------------
	// Public function
	// -------------------------------------------------------------------------------
	public static void Create( GameObject parentObj, GameObject linkObject )
	{
		// Each call adds a new component, so calling Create twice on the same parent leaves two
		// components, each holding its own link.
		NcDetachObject script = parentObj.AddComponent<NcDetachObject>();
		script.m_LinkGameObject = linkObject;
	}

	public override void OnUpdateEffectSpeed( float fSpeedRate, bool bRuntime )
	{	
		// Only runtime speed changes are forwarded to the linked object; calls with bRuntime false
		// do nothing.
		if( bRuntime == true )
			AdjustSpeedRuntime( m_LinkGameObject, fSpeedRate );
	}
}
// ------------------------------------------------------------------------------------------
public class NcDisableDelayActive : MonoBehaviour
{
}
// ------------------------------------------------------------------------------------------
public class NcDontActive : NcEffectBehaviour
{
	// -------------------------------------------------------------------------------
	// Unity function
	// -------------------------------------------------------------------------------
	void Awake()
	{
		// Awake covers the object's first load, while OnEnable below covers every later
		// reactivation, so the object never stays active.
		gameObject.active = false;
	}

	void OnEnable()
	{
		gameObject.active = false;
	}

	
}
