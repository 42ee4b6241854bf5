// Stand-in for Unity's standard camera script SmoothFollow (not Unity's code): each LateUpdate it
// puts the camera behind and above its target and looks at it, with no damping.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate() {
		if (!target) return;
		transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
		transform.LookAt(target);
	}
}
