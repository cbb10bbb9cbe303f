/*
 * Runs a beam weapon on the right mouse button. On each frame the button is held with fuel left,
 * fireLazer spends one unit and casts a ray from 35 units in front of the main camera. That ray
 * damages the hitBox of objects tagged targets, and the light and three particle renderers switch
 * on. On every other frame offAndCharge hides these effects and refills one unit, up to fuelSize.
 * Fuel is counted per frame, not per second, so how fast it drains and recharges depends on the
 * frame rate.
 */
using UnityEngine;





public class LaserGunClass : MonoBehaviour {
	
	public string gunName = "Lazer";
	
	private float secFireCounter = 1.0f;
	
	public float rateOfFire;
	
	public int damage;
	
	public int fuelSize;
	
	public RaycastHit hitInfo;
	
	public int currentLazerCount;
	
	public float reloadTime;
	
	private float secReloadCounter;
	
	public Light gunLight;
	
	private float lightIntensity;
	
	public GameObject spark;
	
	public GameObject targetPoint;
	
	public ParticleSystem partOne;
	
	public ParticleSystem partTwo;
	
	public ParticleSystem partThree;
	
	public guiHud HUD;
	
	

	
	

	
	// Use this for initialization
	void Start () 
	{
		
		initialize();		
	}
    
	
	// Update is called once per frame
	void Update () 
	{
	
		// At zero fuel the gun recharges one unit and can fire again the next frame, so holding
		// the button then switches between a firing frame and a charging frame.
		if(currentLazerCount > 0)
		{
			if(Input.GetKey(KeyCode.Mouse1))
			{
				
	
				
				fireLazer();
				
			}else
			{
			
				offAndCharge();
			
			}	
        
		}else
		{
			offAndCharge();
		}
		
	}
	
	void fireLazer()
	{		
		
		currentLazerCount --;
		
		HUD.currentLazerCount = currentLazerCount;
				
		Vector3 rayStart = Camera.main.transform.position + Camera.main.transform.forward*35; 
		
		
		if(Physics.Raycast(rayStart, Camera.main.transform.forward,out hitInfo))
		{
						
			// The beam effects show whether or not something is hit; only a hit on a targets
			// object deals damage and spawns a spark.
			if(hitInfo.transform.tag == "targets")
			{
				hitInfo.transform.gameObject.GetComponent<hitBox>().damage(damage);
				
				Instantiate(spark,hitInfo.point,transform.rotation);
				
				turnOntheLights();
				
			}else
			{
				
				turnOntheLights();
				
				Debug.Log("Non Target Hit");
			
			}
			
		}else
		{
			turnOntheLights();
			
			Debug.Log("Non Target Hit");
			
		
		}	
		
		
	}
	

	
	void initialize()
	{	
		
		currentLazerCount = fuelSize;		


		// The editor intensity is kept so turnOntheLights can bring it back after offAndCharge
		// sets it to zero.
		lightIntensity = gunLight.intensity;
		
		gunLight.intensity = 0;
		
	
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		
		HUD.laserBool	= true;
		
		HUD.lazerName	= gunName;
		
		HUD.lazerFuelSize = fuelSize;
		
		partOne.renderer.enabled = false;

		partTwo.renderer.enabled = false;
		
		partThree.renderer.enabled = false;
		
		HUD.currentLazerCount		 = currentLazerCount;
		
	
	}
	

	
	void offAndCharge()
	{
		
		partOne.renderer.enabled = false;

		partTwo.renderer.enabled = false;
		
		partThree.renderer.enabled = false;
		
		gunLight.intensity = 0;	
		
		if(currentLazerCount < fuelSize)
		{
			currentLazerCount ++;
			
			HUD.currentLazerCount = currentLazerCount;
		}
		

	
	}
	
	
	void turnOntheLights()
	{
		gunLight.intensity = lightIntensity;
		
		partOne.renderer.enabled = true;

		partTwo.renderer.enabled = true;
		
		partThree.renderer.enabled = true;
	}
	
}
