/*
 * Every fireRate seconds, clones bullet at this object's position, aimed at the first active
 * Player-tagged object.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour {
	public GameObject bullet;
	public float fireRate=2f;
	float timer;
	
	// Update is called once per frame
	void Update () {
		timer+=Time.deltaTime;
		if(timer>=fireRate)
		{
			timer=0;
			GameObject b=Instantiate(bullet,transform.position,Quaternion.identity);
			b.transform.LookAt(GameObject.FindWithTag("Player").transform);
		}
	}
}
