using UnityEngine;

/// <summary>
/// Turns the view while the left or right mouse button is held: Mouse X about the vertical axis,
/// Mouse Y tilts, the tilt kept within ±90 degrees of the rotation the object starts with.
/// </summary>
public class MouseLookCustom : MonoBehaviour {

	private float rotationX = 0;
	private float rotationY = 0;
	private Quaternion originalRotation;

	void Start () {

		originalRotation = transform.rotation;

	}

	void Update () {

		if(Input.GetMouseButton(0) || Input.GetMouseButton(1))
		{
			rotationX += Input.GetAxis("Mouse X");
			rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y"), -90, 90);
			// A positive tilt about x looks down, so Mouse Y up tilts by -rotationY.
			transform.rotation = originalRotation * Quaternion.Euler(-rotationY, rotationX, 0);
		}

	}
}
