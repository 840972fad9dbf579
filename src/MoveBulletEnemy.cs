/*
 * Moves an enemy bullet forward every frame. It is destroyed after 10 s or on its first collision,
 * and a hit on the Player spawns sparks and lowers the shared player health.
 */
using UnityEngine;

public class MoveBulletEnemy : MonoBehaviour {

	public float movementSpeed=30;
	public GameObject spark;
	// Use this for initialization
	void Start () {
	Destroy(gameObject,10);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scaled by deltaTime, so the bullet moves movementSpeed units per second whatever the
		// frame rate.
		transform.position += transform.forward *Time.deltaTime * movementSpeed;
		
		
		
	}

	void OnCollisionEnter(Collision col){
		Debug.Log("Enemy Bullet"+col.collider.gameObject.tag);
		if (col.collider.CompareTag("Player")) {
		
			foreach (ContactPoint contact in col.contacts)
			{
				Instantiate(spark, contact.point, Quaternion.identity);
				
			}
			
			
			// Levels up to 2 cost 3, levels 3–5 cost 5, and every other level costs 4.
			if(GlobalGameHandler.LevelNo<=2)
			{
			
			GlobalGameHandler.damage_player-=3;
			
			}
			
			else if(GlobalGameHandler.LevelNo==3 || GlobalGameHandler.LevelNo==4 || GlobalGameHandler.LevelNo==5)
			{
				GlobalGameHandler.damage_player-=5;
			
			}
			
			else if(GlobalGameHandler.LevelNo==6 )
			{
				GlobalGameHandler.damage_player-=4;
			
			}
			
			
			
			else{
			
			GlobalGameHandler.damage_player-=4;
			
			
			}
			
		}
		// The bullet is removed on any collision, not only a player hit.
		Destroy(gameObject);

	}
}
