using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
    public Transform target;
	public GameObject tempObj;
	public float distance = 6.0f;
	public float height = 2.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void  Start (){
		


	}
	void  LateUpdate (){

	// The target is looked up by the "Car" tag every frame, so a swapped or respawned car is
	// followed; without one the camera holds still.
	tempObj=GameObject.FindGameObjectWithTag("Car");
	target = tempObj != null ? tempObj.transform : null;

		if (!target)
			return;

		// Calculate the current rotation angles

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height ;

		float currentRotationAngle = transform.eulerAngles.y ;
		float currentHeight = transform.position.y + 0.05f;

		// The step is rotationDamping times deltaTime, so 3 at 60 fps closes 0.05 of the remaining
		// angle each frame, wrapping correctly across 360.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		// Always look at the target
		transform.LookAt (target);
	}
}
