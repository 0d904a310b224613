using UnityEngine;

public class ObjectRotator : MonoBehaviour {

	public float x, y, z;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Angles are applied every frame, so spin speed scales with frame rate.
		transform.Rotate(x,y,z);
	}
}
