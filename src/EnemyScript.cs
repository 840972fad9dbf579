using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public float force=50;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision c)
	{
		if(c.collider.gameObject.tag=="Robot")
		{
			Debug.Log("Hit Direction");
		Vector3 forward = c.contacts[0].point-transform.position;
			forward = -forward.normalized;
			GetComponent<Rigidbody>().AddForce(forward * force);
		}
	}
}
