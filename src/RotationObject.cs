using UnityEngine;

public class RotationObject : MonoBehaviour {
	public float speed=360f;
	
	// Update is called once per frame
	void Update () {
		// Turns speed degrees per second about the up axis: a full turn each second at 360.
		transform.Rotate(0,speed*Time.deltaTime,0);
	}
}
