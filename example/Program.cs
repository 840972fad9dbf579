// Plays the Unity editor's part for one level: builds what its scene would hold, then runs it.
using UnityEngine;
using UnityEngine.UI;

GameObject New(string name, GameObject parent = null)
{
	// The tag is set equal to the name, so scripts can find Player and the cloned EnemyBullet
	// objects with FindWithTag.
	var g = new GameObject(name) { tag = name };
	g.transform.SetParent(parent?.transform);
	return g;
}

GlobalGameHandler.LevelNo = GlobalGameHandler.LevelTargetCount = 1;
var player = New("Player");
var heli = New("Enemy");
heli.transform.position = new Vector3(0, 20, 40);
var enemy = heli.AddComponent<EnemyHealthController>();
enemy.IsHeli = true;
New("Sphere", heli).AddComponent<MeshRenderer>();
enemy.health = New("Bar", New("Panel", New("Canvas", heli))).AddComponent<Image>();
enemy.fire = new[] { New("Fire", heli) };
heli.AddComponent<Rigidbody>();
heli.AddComponent<RotateTurret>();
heli.AddComponent<RotationObject>().enabled = false;
var bullet = heli.AddComponent<CharterScript>().bullet = New("EnemyBullet");
var spark = bullet.AddComponent<MoveBulletEnemy>().spark = New("Spark");
spark.AddComponent<LifeObject>();
// The template is turned off so that it neither updates nor matches FindWithTag, while the clones
// that Instantiate makes start active.
bullet.SetActive(false);
spark.SetActive(false);

// With fireRate 2, the first shot leaves the heli at z 40 after 2 s. The loop then steps 0.02 s
// frames until that bullet's z drops to 0.5 or less, near the player at the origin.
GameObject shot;
while ((shot = GameObject.FindWithTag("EnemyBullet")) == null || shot.transform.position.z > 0.5f) Engine.Run(0.02f);
// The hit that the physics would report, then the player's shot.
shot.SendMessage("OnCollisionEnter", new Collision(player.AddComponent<Collider>(), new ContactPoint(shot.transform.position)));
enemy.healthValue = 0;
// Eighteen seconds covers the 17.1 s that EnemyDies waits after the kill before LevelSuccessFlag
// turns true.
Engine.Run(18);

Debug.Log("damage_player " + GlobalGameHandler.damage_player + ", heli fell " + heli.GetComponent<Rigidbody>().useGravity
	+ ", burns " + enemy.fire[0].activeSelf + ", LevelSuccessFlag " + GlobalGameHandler.LevelSuccessFlag);
