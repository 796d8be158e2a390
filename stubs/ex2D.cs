// Stand-in for the ex2D sprite plug-in: a sprite font's gradient colours and a sprite's animation
// player, holding what was set or played for the host to show.
using UnityEngine;

public class exSpriteFont : MonoBehaviour {
	public Color topColor = new Color(1, 1, 1, 1), botColor = new Color(1, 1, 1, 1);
}

public class exSprite : MonoBehaviour {
	public exSpriteAnimation spanim => GetComponent<exSpriteAnimation>();
}

public class exSpriteAnimation : MonoBehaviour {
	public string playing;
	public void Play(string name) => playing = name;
}
