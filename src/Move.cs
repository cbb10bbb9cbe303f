using UnityEngine;

public class Move : MonoBehaviour {
	public float bucket;
	public bool backForth =true;
	public float fill = 40;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () { if(backForth){
			// Moves 20 units per second. Bucket tracks distance travelled, so direction flips
			// after just over fill (40) units, then again just past the start.
			transform.position += transform.forward*20*Time.deltaTime;
			bucket+=20*Time.deltaTime;
			if(bucket >fill){
				backForth=false;
			}
		}else{
			transform.position -= transform.forward*20*Time.deltaTime;
			bucket-=20*Time.deltaTime;
			if(bucket <0){
				backForth=true;
			}
		}
	}
}
