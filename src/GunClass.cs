/*
 * Runs a hitscan gun. While the left mouse button is held and rounds remain, a time counter
 * decides when a shot fires. Each shot spends a round, flashes the muzzle meshes and lights, and
 * casts a ray along the main camera's view. Once the magazine is empty, Update reloads over
 * reloadTime seconds instead of firing. Every change to the round count is copied into the guiHud
 * found by tag in initialize, so Start must run before any shot.
 */
using UnityEngine;





public class GunClass : MonoBehaviour {
	
	public string gunName = "Machine";
	
	private float secFireCounter = 1.0f;
	
	public float rateOfFire;
	
	public int damage;
	
	public int magazineSize;
	
	public RaycastHit hitInfo;
	
	public int currentBulletCount;
	
	public float reloadTime;
	
	private float secReloadCounter;
	
	public GameObject gunFlash;
	

	public GameObject gunFlash2;

	
	public Light gunLight;
	
	public Light gunLight2;
	
	private float lightIntensity;
	
	public GameObject spark;
	
	public guiHud HUD;
	
	

	
	

	
	// Use this for initialization
	void Start () 
	{
	
		initialize();
		
	}
    
	
	// Update is called once per frame
	void Update () 
	{
	
		if(currentBulletCount > 0)
		{
			
			
			if(Input.GetKey(KeyCode.Mouse0))
			{
				// Adds up the seconds the trigger is held; with rateOfFire 0.1 a shot fires about
				// every tenth of a second. Letting go of the button pauses this count but does not
				// reset it.
				secFireCounter += 1*Time.deltaTime;
				
				if(secFireCounter >= rateOfFire)
				{
					
					
					FireGun();
				}
        	}
		}else
		{
			ReloadGun();
		}

		
		
	}
	
	void FireGun()
	{		
		
		currentBulletCount --;
		
		OnFlash();
		
		HUD.gunBulletCount = currentBulletCount;

		secFireCounter = 0;
			
		// The ray starts 35 units in front of the camera, so colliders closer than that are
		// skipped.
		Vector3 rayStart = Camera.main.transform.position + Camera.main.transform.forward*35; 
		
		if(Physics.Raycast(rayStart, Camera.main.transform.forward,out hitInfo))
		{
						
			Debug.DrawLine (rayStart, hitInfo.point, Color.red);	
			
			
			// Only objects tagged targets take damage, but a spark spawns at any hit point.
			if(hitInfo.transform.tag == "targets")
			{
				
				hitInfo.transform.gameObject.GetComponent<hitBox>().damage(damage);
			}
			
			Instantiate(spark,hitInfo.point,transform.rotation);
			
		}	
		
		
	}
	
	void ReloadGun()
	{
		secReloadCounter += 1*Time.deltaTime;
		
		if(secReloadCounter > reloadTime)
		{
			currentBulletCount = magazineSize;
			
			HUD.gunBulletCount = currentBulletCount;
			
			secReloadCounter = 0;
			
			// Setting the counter above rateOfFire lets the first shot after a reload fire at
			// once.
			secFireCounter = rateOfFire + 1;
		}
	}
	
	void initialize()
	{	


		gunFlash.renderer.enabled = false;
		gunFlash2.renderer.enabled = false;

		// The light's editor intensity is saved before it is set to zero, so OnFlash can restore
		// it.
		lightIntensity = gunLight.intensity;
		
		gunLight.intensity = 0;
		
		gunLight2.intensity = 0;
		
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		
		HUD.gunBool = true;
		
		HUD.gunName = gunName;
		
		currentBulletCount = magazineSize;
		
		HUD.gunBulletCount = currentBulletCount;
		
		HUD.gunMagazineSize = magazineSize;
		
		secFireCounter = rateOfFire + 1;
		
	}
	
	void OffFlash()
	{
		gunFlash.renderer.enabled = false;
		gunFlash2.renderer.enabled = false;
		
		gunLight.intensity = 0;	
		gunLight2.intensity = 0;	
	}
	
	void OnFlash()
	{
		gunFlash.renderer.enabled = true;
		gunLight.intensity = lightIntensity;
		
		gunFlash2.renderer.enabled = true;
		gunLight2.intensity = lightIntensity;
		
		// The flash turns off about 0.019 seconds later through OffFlash.
		Invoke("OffFlash",.019f);
	}
	
	
	
	
}
