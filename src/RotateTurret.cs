using UnityEngine;

public class RotateTurret : MonoBehaviour {
	Transform Player;
	// Use this for initialization
	void Start () {
		// Looked up once, so an object tagged Player must exist when Start runs.
		Player=GameObject.FindWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(Player);
	}
}
