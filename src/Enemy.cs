using UnityEngine;

public class Enemy : MonoBehaviour {
	public int life=60;
	public GameObject explosion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// With the default 60 and 10-point hits, the third hit (30) gives yellow, the fifth (10) red,
	/// and the sixth destroys it.
	/// </summary>
	public void damage(int amount){
		life-=amount;
		if(life<40){
			renderer.material.color = new Color(1,1,0,1);
		}
		if(life<20){
			renderer.material.color = Color.red;
		}
		if(life <=0){
			Instantiate(explosion,transform.position,transform.rotation);
			Destroy(gameObject);
		}
	}
}
