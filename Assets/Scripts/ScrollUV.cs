/*
 * Scrolls the object's main texture at a constant rate by setting its offset from elapsed time
 * each frame.
 */
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour
{
    // Scroll main texture based on time

    float scrollSpeed_X = 0.5f;
    float scrollSpeed_Y = 0.5f;

    public virtual void Update()
    {
        // Offset is absolute, not accumulated: after 4 seconds it is (2, 2).
        float offsetX_t = Time.time * scrollSpeed_X;
        float offsetY_t = Time.time * scrollSpeed_Y;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX_t, offsetY_t);
    }
}
