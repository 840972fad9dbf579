using UnityEngine;

public class Exposn : MonoBehaviour {
public GameObject[] pats;
	bool isDestroy=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Detaches pats once, after death, so they stay in the world when this object moves or goes.
	if(GetComponent<EnemyHealthController>().isHealthZero && isDestroy==false)
		{
		isDestroy=true;
			foreach (GameObject i in pats) {
				i.transform.SetParent(null);
			}
		}
	}
}
