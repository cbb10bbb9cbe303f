using UnityEngine;

public class AnimationTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true every frame the key is held, so Play is called repeatedly. T also walks
		// forward at 10 units per second.
		if(Input.GetKey(KeyCode.Y)){
			animation.Play();
		}
		if(Input.GetKey(KeyCode.T)){
			animation.Play("Run");
			transform.Translate(Vector3.forward * Time.deltaTime*10);
		}
	}
}
