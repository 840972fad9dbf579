using UnityEngine;

public class LightContorl : MonoBehaviour {
	public GameObject lightt;
	public float LightDuration=1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Paused while timeScale is 0; the first toggle comes after LightDuration, then every 0.8
		// s.
		if(Time.timeScale!=0)
		{
		LightDuration-=Time.deltaTime;
		if(LightDuration<=0)
		{
		LightDuration=0.8f;
			if(lightt.activeSelf)
			{
			lightt.SetActive(false);
			}
			else{
			lightt.SetActive(true);
			}
		}
		}
	}
}
