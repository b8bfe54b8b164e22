using UnityEngine;

/// <summary>
/// Follow camera on the MainCamera object. Each frame it turns yRotation degrees from the target's
/// heading, pitches down by Angle degrees, stands distance back along that direction and height up
/// from the target, and looks along it; a negative distance puts it inside the bus, looking ahead.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public Transform target;
	public float yRotation;
	public float Angle;
	public float height;
	public float distance;

	// Runs after every Update, so the camera sees where the bus ended up this frame.
	void LateUpdate () {
		float heading = (Mathf.Atan2 (target.forward.x, target.forward.z) * Mathf.Rad2Deg + yRotation) * Mathf.Deg2Rad;
		float pitch = Angle * Mathf.Deg2Rad;
		Vector3 direction = new Vector3 (Mathf.Sin (heading) * Mathf.Cos (pitch), -Mathf.Sin (pitch), Mathf.Cos (heading) * Mathf.Cos (pitch));
		transform.position = target.position - direction * distance + Vector3.up * height;
		transform.forward = direction;
	}
}
