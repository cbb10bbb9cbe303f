/*
 * Fires hitscan shots while R is held, throttled by a timer, by raycasting from the camera's
 * forward direction. A hit on an object tagged "target" draws the line renderer from this object
 * to the hit point and deals 10 damage through its Enemy component. A fixed "O" is also drawn at
 * screen center.
 */
using UnityEngine;

public class gunShooting : MonoBehaviour {
	public GUISkin green;
	public bool onHit = false;
	public RaycastHit hitInfo;
	public LineRenderer line;
	Vector3 me;
	public GameObject camerA;
	public int numof;
	public float secCounter=1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.R)){
			// secCounter starts at 1, so the first press fires at once; fireGun resets it to 0,
			// which gives about one shot per 0.2 seconds while held.
			secCounter+=1*Time.deltaTime;
			if(secCounter>=0.2){		
				fireGun();
			}
		}
	}
	
	void OnGUI() {
		GUI.skin = green;
		GUI.Label (new Rect(Screen.width/2-5, Screen.height/2-5,20,20), "O");
	}
	
	void countDown(float timer){
		
		line.SetPosition(0, new Vector3(0,0,0));
		line.SetPosition(1, new Vector3(0,0,0));
	}
	
	void hitting(){
		Debug.DrawLine(transform.position,hitInfo.point,Color.red);
		line.SetPosition(0,me);
		line.SetPosition(1, hitInfo.point);
	}
	
	void fireGun(){
		secCounter=0;
		numof++;
		Debug.Log("Fire "+numof);
		// The ray starts at camerA rather than this object, so aim follows the camera's view.
		if(Physics.Raycast(camerA.transform.position,camerA.transform.forward,out hitInfo)){
			if(hitInfo.transform.tag =="target"){
				onHit = true;
				me = transform.position;
				hitting();
				hitInfo.transform.gameObject.GetComponent<Enemy>().damage(10);
			}
		}
		
	}
}
