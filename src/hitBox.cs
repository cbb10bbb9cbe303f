/*
 * Tracks health for one body part and, when damage crosses thresholds, writes a color into the HUD
 * field chosen by part. Start caches the HUD and the starting life used as the reference for those
 * thresholds.
 */
using UnityEngine;

public class hitBox : MonoBehaviour {
	public float life=80;
	float totalHealth;
	public string part;
	public guiHud HUD;
	Color curColor;
	// Use this for initialization
	void Start () {
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		totalHealth = life;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void damage(int amount){
		life-=amount;
		// Thresholds scale with the starting health; with 80 it turns yellow below 52.8, red below
		// 26.4 and clear at 0 or less. The checks run in order, so the last matching one sets the
		// final color.
		if(life < totalHealth*.66){
			curColor = Color.yellow;
			ApplyColor();
		}
		if(life <totalHealth*.33){
			curColor = Color.red;
			ApplyColor();
		}
		if(life <= 0){
			curColor = Color.clear;
			ApplyColor();
		}
	}
	
	void ApplyColor(){
		// A part string matching no case leaves the HUD unchanged.
		switch (part){
		case "head": HUD.headColor = curColor; break;
		case "rightArm": HUD.rightArmColor = curColor; break;
		case "leftArm": HUD.leftArmColor = curColor; break;
		case "chest": HUD.chestColor = curColor; break;
		case "leftLeg": HUD.leftLegColor = curColor; break;
		case "rightLeg": HUD.rightLegColor = curColor; break;
		}
	}
}
