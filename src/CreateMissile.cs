using UnityEngine;

public class CreateMissile : MonoBehaviour {
	public GameObject Missile;
	public guiHud HUD;
	// Use this for initialization
	void Start () {
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
	}
	
	// Update is called once per frame
	void Update () {
		// Fires one missile per key press, and only while the HUD holds a target.
		if(Input.GetKeyDown(KeyCode.E) && HUD.currentTarget!=null){
			Instantiate(Missile,transform.position,transform.rotation);
		}
	}
}
