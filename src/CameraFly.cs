using UnityEngine;





/// <summary>
/// Holds fly points and speed; Start and Update do nothing.
/// </summary>
public class CameraFly : MonoBehaviour {
	
	public GameObject[] flypoints;
	
	public float speed;
	
	private GameObject currentTarget;
	
	private int curNum;
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
}
