using UnityEngine;

public class EnemyVehicalControls : MonoBehaviour {
	public float speed=10f;
	
	// Update is called once per frame
	void Update () {
		// Moves speed units per second along forward: 10 units a second at the default.
		transform.position+=transform.forward*speed*Time.deltaTime;
	}
	
	/// <summary>
	/// Stops the vehicle; Update still runs but moves it by zero.
	/// </summary>
	public void TyerControl()
	{
		speed=0;
	}
}
