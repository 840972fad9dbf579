using UnityEngine;

public class LifeObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object two seconds after it starts, whatever else happens to it.
		Destroy (gameObject, 2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
