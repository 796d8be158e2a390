/*
 * Lets other code play a named clip on this object's Animation component.
 */
using UnityEngine;

[System.Serializable]
public class ninja : MonoBehaviour
{
    public virtual void PlayAnimationClip(string anim) => GetComponent<Animation>().Play(anim);	
}
