using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]

public class AutoAim : MonoBehaviour
{
	
	public Transform target;
	public Transform target_look;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping;
	public float rotationDamping;
	public bool one_item = false;
	public bool gaindi_going = false;
	
	void LateUpdate()
	{
  		if (!target)
  			return;
  		
  		//calculate the current rotation angle
  		float wantedRotationAngle = target.eulerAngles.y;
  		float wantedHeight = target.position.y + height;
  		
  		float currentRotationAngle = transform.eulerAngles.y;
  		float currentHeight = transform.position.y;
  		
		//damp the rotation around the y-axis
		if(gaindi_going)
				currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, 45, rotationDamping * Time.deltaTime);
		else
		{
  			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		}
  		// Damp the height
  	  	currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
  		// Convert the angle into a rotation
  		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
  		
  		// Set the position of the camera on the x-z plane to:
  		// distance meters behind the target
  		transform.position = target.position;
  		// Only the damped yaw is used, so the camera trails behind on the flat plane whatever the
  		// target's pitch.
  		transform.position -= currentRotation * Vector3.forward * distance;
  		
  		// Set the height of the camera
 		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
  		
  		// Otherwise the camera aims at target_look at a fixed height of 16, so target_look must be
  		// assigned when one_item is false.
  		if(one_item) transform.LookAt (target);
  		else transform.LookAt (new Vector3(target_look.position.x,16,target_look.position.z));
  		
	}
}
