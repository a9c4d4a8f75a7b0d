using UnityEngine;

/// <summary>
/// The camera's script: follows the target from behind and above, turned by lookAtAngle about the
/// y axis, easing into each new angle.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 6.0f;
	public float height = 3.0f;
	public float rotationDamping = 3.0f;
	public float lookAtAngle = -180.0f;

	private float _angle;

	// Use this for initialization
	void Start () {
		_angle = lookAtAngle;
	}

	void LateUpdate () {
		// 角度をなめらかに変える
		_angle = Mathf.Lerp(_angle, lookAtAngle, rotationDamping * Time.deltaTime);
		float rad = _angle * Mathf.Deg2Rad;

		Vector3 v = target.position;
		v.x += Mathf.Sin(rad) * distance;
		v.y += height;
		v.z += Mathf.Cos(rad) * distance;
		transform.position = v;
	}
}
