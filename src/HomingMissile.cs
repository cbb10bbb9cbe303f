/*
 * Flies a missile in two phases. For upTime seconds it steers toward a point 50 units above
 * itself. After that it homes on a target, starting with the target the HUD had selected when
 * Start ran. Each frame it turns toward its goal with a slerp scaled by turn and deltaTime and
 * moves along its forward axis, with speed rising 20 per second until it reaches topSpeed. If the
 * target is gone it picks the nearest object tagged targets, and it explodes when it touches such
 * an object or when none remain.
 */
using UnityEngine;





public class HomingMissile : MonoBehaviour {
	
	public float speed;
	
	public float turn;
	
	public float upTime;
	
	public float topSpeed;
	
	public int damage;
	
	public GameObject currentTarget;
	
	private GameObject[] targetList;
	
	public GameObject expl;
	
	public guiHud HUD;
	
	private float takeOffCounter;
	
	private bool takeOffBool = false;
	
	

	
	// Use this for initialization

	void Start () {
	
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		
		currentTarget = HUD.currentTarget;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(!takeOffBool)
		{
			// The climb point is worked out again each frame from the current position, so it
			// always lies straight up.
			Vector3 upAway = transform.position + new Vector3(0,50,0);
			
			takeOff(upAway);
		}else
		{
		
		if(currentTarget == null)
		{
			findNewTarget();
		}else
		{
		
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(currentTarget.transform.position - transform.position),turn*Time.deltaTime);
			
			transform.position += transform.forward*speed*Time.deltaTime;
			
			if(speed < topSpeed)
			{
				speed += 20*Time.deltaTime;
			}
		}
		
		}
	}
	



	
	
	void takeOff(Vector3 upAway)
	{
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(upAway - transform.position),turn*Time.deltaTime);
			
		transform.position += transform.forward*speed*Time.deltaTime;
		


		
		takeOffCounter += 1*Time.deltaTime;
		
		if(takeOffCounter > upTime)
		{
			takeOffBool = true;
		}
	}
	
	
	void findNewTarget()
	{
		targetList = GameObject.FindGameObjectsWithTag("targets");
		
		if(targetList.Length <= 0)
		{	
			Instantiate(expl,transform.position,transform.rotation);
			
			// Destroy takes effect at the end of the frame, so the loop below still runs over the
			// empty list and currentTarget stays null.
			Destroy(gameObject);
		}
		
		float nearestDistanceSq = float.PositiveInfinity;
		
		for (int i = 0; i < targetList.Length; i++)
		{
					
			// Squared distances sort the same way as real distances and avoid a square root.
			float distanceSq = (transform.position - targetList[i].transform.position).sqrMagnitude;
			
			if (distanceSq < nearestDistanceSq)
			{
				
				nearestDistanceSq = distanceSq;
				
				currentTarget = targetList[i];
				
			}		
		}
	}
	
	
	
	void OnCollisionEnter(Collision collision) 
	{
	
		if (collision.gameObject.tag == "targets")
		{
		
			Instantiate(expl,transform.position,transform.rotation);
			
			// Damage here goes to an Enemy component, while the guns deal damage through hitBox.
			Enemy enemy = collision.gameObject.GetComponent<Enemy>();
			
			enemy.damage(damage);
			
			Destroy(gameObject);
    
		}
		
	} 
	
	
}
