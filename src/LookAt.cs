using UnityEngine;

public class LookAt : MonoBehaviour {



		public Transform t;
		
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
		// With no target set, the object keeps its current rotation.
		if(t != null)
		{
		transform.LookAt (t);
		}
			
		}
	}
