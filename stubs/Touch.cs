// Stand-in for the touch framework: an ObserverCollider raises TouchDown and TouchUp with the touch
// that hit its object's Collider; the host presses and releases one.
using UnityEngine;

public delegate void ObserverColliderTouchEventHandler(ObserverTouch source);

public class ObserverTouch {
	public Collider TouchCollider;
}

public class ObserverCollider : MonoBehaviour {
	public event ObserverColliderTouchEventHandler TouchDown, TouchUp;

	public void Press() => TouchDown?.Invoke(new ObserverTouch { TouchCollider = GetComponent<Collider>() });
	public void Release() => TouchUp?.Invoke(new ObserverTouch { TouchCollider = GetComponent<Collider>() });
}
