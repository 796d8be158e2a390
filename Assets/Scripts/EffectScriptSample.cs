using UnityEngine;


// ------------------------------------------------------------------------------------------
public class EffectScriptSample : NcEffectBehaviour
{
	// -------------------------------------------------------------------------------
	// Unity function
	// -------------------------------------------------------------------------------
	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// All hooks here have empty bodies, so attaching this component adds no per-frame work.
	/// </summary>
	void FixedUpdate()
	{
	}

	public void LateUpdate()
	{
	}

	void OnDrawGizmos()
	{		
	}

	
}
