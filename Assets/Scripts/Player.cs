using UnityEngine;

public class Player : MonoBehaviour
{
	public exSprite character;
	
	/// <summary>
	/// _name must match a clip on character's spanim.
	/// </summary>
	void PlaySpriteAnim(string _name)
	{
		// play animation by name
		character.spanim.Play(_name);
	}
}
