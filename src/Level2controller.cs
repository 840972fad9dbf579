/*
 * Leads the player along Waypoints in order, with only the current waypoint's collider on and its
 * material set to Mat2. Level2Fun hides the current waypoint and moves the highlight to the next.
 * Awake resets the static WayCount, swaps the player's mesh material on level 2 and hides every
 * car.
 */
using UnityEngine;

public class Level2controller : MonoBehaviour {
	
	GameObject Player;
	public GameObject[] Waypoints;
	public GameObject[] Cars;
	int WayPointCount;
	int TotalWayPoints;
	
	public Material Mat1;
	
	public Material Mat2;
	public Material DogDust;
	
	public static int WayCount = 0;

	// Use this for initialization
	void Awake () {
	 // Static fields keep their value across scene loads, so it is reset here.
	 WayCount=0;
	Debug.Log("Change Texture"+ GlobalGameHandler.LevelNo);
	Player=GameObject.FindWithTag("Player");
	
	Debug.Log("Change Texture"+ GlobalGameHandler.LevelNo);
	if(GlobalGameHandler.LevelNo==2)
	{
	Debug.Log("Change Texture"+ GlobalGameHandler.LevelNo);
		Player.transform.FindChild("polySurface1").GetComponent<SkinnedMeshRenderer>().material=DogDust;
	Debug.Log("Change Texture");
	}
	foreach (GameObject i in Cars) {
		
		i.SetActive(false);
		
		}
		
		
	}
	
	void Start()
	{
		WayPointCount=0;
		TotalWayPoints=Waypoints.Length;
		foreach (GameObject i in Waypoints) {
		i.GetComponent<SphereCollider>().enabled=false;
		i.GetComponent<MeshRenderer>().material=Mat1;
		}
		// Needs a non-empty Waypoints array, because index 0 is highlighted first.
		Waypoints[WayPointCount].GetComponent<SphereCollider>().enabled=true;
		Waypoints[WayPointCount].GetComponent<MeshRenderer>().material=Mat2;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Level2Fun()
	{
	
	WayCount++;
	Waypoints[WayPointCount].SetActive(false);
	WayPointCount++;
	Debug.Log("WayPointCount "+WayPointCount);
	// With 3 waypoints, the third call raises WayPointCount to 3 and returns before indexing past
	// the end.
	if(WayPointCount>=TotalWayPoints)
	{
	
		return;
	}
	Waypoints[WayPointCount].GetComponent<SphereCollider>().enabled=true;
		Waypoints[WayPointCount].GetComponent<MeshRenderer>().material=Mat2;
	
	}
}
