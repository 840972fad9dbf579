using UnityEngine;

public class ObjectController : MonoBehaviour {
	public GameObject [] obj;
	// Use this for initialization
	void Start () {
		// Turns on every listed object when this component starts.
		foreach (GameObject i in obj) {
		
			i.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
