using UnityEngine;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
			// Loads build index 3 as soon as this object starts.
			Application.LoadLevel(3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
