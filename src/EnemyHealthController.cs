/*
 * Tracks an enemy's health from 100 and, once it reaches zero or below, runs a one-time death
 * sequence chosen by the object's tag. Objects tagged "Enemy" turn off their turret and character
 * scripts, decrement the shared GlobalGameHandler.LevelTargetCount, and start waitforLevel, which
 * can end the level. Objects with any other tag light their first fire object and call the
 * vehicle's tyre control. The isHealthZero flag makes sure either sequence runs only once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyHealthController : MonoBehaviour {
		
		
	public Image health;
	public float healthValue;
	/// <summary>
	/// Set when health first reaches zero. It stops the death branch in Update from running again,
	/// and other components read it.
	/// </summary>
	public bool isHealthZero=false; 
	
	public bool IsHeli=false;
	public bool isRobot=false;
	public bool IsCar=false;
	public GameObject[] fire;
	
	public GameObject[] Nos;
	
	
		
		// Use this for initialization
		void Start () {
			foreach (GameObject i in fire) {
			
				i.SetActive(false);
			
			}

		// Start always resets health to 100, whatever the Inspector holds, so a fill of 1 matches
		// it.
		healthValue=100f;
		health.fillAmount=1;
			}
	
		// Update is called once per frame
	void Update () {
			if(transform.tag =="Enemy")
			{
				// Maps health from 0–100 onto a 0–1 fill, so 45 gives 0.45.
				health.fillAmount =healthValue*0.01f;
				
								
				if(healthValue<=0 && isHealthZero== false)
				{
					
					transform.FindChild("Sphere").gameObject.layer=0;
					
					try
					{
					transform.FindChild("Sphere").GetComponent<MeshRenderer>().enabled=false;
					}
					catch{}
					
					if(isRobot)
					{
						foreach (GameObject i in Nos) {
						
							i.SetActive(false);
						
						}
					}
				
				transform.GetComponent<RotateTurret>().enabled=false;
								
				transform.GetComponent<CharterScript>().enabled=false;
					
				if(IsHeli)
				{
					transform.GetComponent<Rigidbody>().useGravity=true;
					
					StartCoroutine(waitForRotate());
				}
				// isHealthZero limits this to one decrement per enemy, and waitforLevel later
				// checks the count for zero.
				GlobalGameHandler.LevelTargetCount--;
				isHealthZero=true;
				
				if (transform.GetComponent<RotationObject>() != null) {
						Debug.Log("iNNNNNN s");
						transform.GetComponent<RotationObject>().enabled = true;
				} 
				if(isRobot)
				{
					transform.GetComponent<Animation>().Play("Death");
				}
				
				

				StartCoroutine(waitforLevel());
				}
				
			
			}
			else{
			
			if(healthValue<=0 && isHealthZero== false)
				{
					// Needs at least one element in fire.
					fire[0].SetActive(true);
					isHealthZero=true;
					
					if(transform.tag=="EnemyCar1")
					{
						transform.tag="Dead";
					}
					health.fillAmount =0;
					transform.GetComponent<EnemyVehicalControls>().TyerControl();
				
				}
				
				
				}
			
		
	}
	
    IEnumerator waitForRotate()
    {
		yield return new WaitForSeconds(3);
		
				fire[0].SetActive(true);
		
		
    }
    /// <summary>
    /// After 2 s it hides the health bar's grandparent and shows the fourth child, ignoring any
    /// exception. After 15 more seconds it sets success only if every counted target has died.
    /// </summary>
    IEnumerator waitforLevel()
	{
		yield return new WaitForSeconds(2);
		try
		{
		health.gameObject.transform.parent.parent.gameObject.SetActive(false);
		transform.GetChild(3).gameObject.SetActive(true);
		}
		catch{}
				
				
			yield return new WaitForSeconds(15);
				if (GlobalGameHandler.LevelTargetCount == 0 &&  !GlobalGameHandler.LevelSuccessFlag) {
					GlobalGameHandler.LevelSuccessFlag=true;
				}
				
				
	}
	
	void OnCollisionEnter(Collision col)
	{
		// Applies only to a helicopter whose health is exactly 0 when it touches anything not
		// tagged Robot. It then stops rotation on itself and on its second child.
		if(col.gameObject.tag!="Robot" && IsHeli==true &&healthValue==0)
		{
		try
		{
		transform.GetComponent<RotationObject>().enabled=false;
		transform.GetChild(1).GetComponent<RotationObject>().enabled=false;
		}
		catch{}
		}
	}
}
