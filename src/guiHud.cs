/*
 * Draws the on-screen HUD on every GUI pass: a body silhouette tinted per body part, a centered
 * crosshair, weapon readouts, a box over the current target and a count of objects tagged
 * "targets". The body-part colors are public fields that hitBox components overwrite as they take
 * damage. CreateMissile reads currentTarget to decide whether firing is allowed. The textures are
 * loaded once in Start and reused by OnGUI and TargetOverlay.
 */
using UnityEngine;

public class guiHud : MonoBehaviour {
	public bool gunBool;
	public bool laserBool;
	public bool missileBool;
	Texture2D crossHair;
	Texture2D targetBox;
	public GUISkin skin;
	
	Texture2D headgreen;
	Texture2D chestgreen;
	Texture2D rightarmgreen;
	Texture2D leftarmgreen;
	Texture2D rightleggreen;
	Texture2D leftleggreen;
	Texture2D greyground;
	
	public Color headColor = Color.green;
	public Color chestColor = Color.green;
	public Color rightArmColor = Color.green;
	public Color leftArmColor = Color.green;
	public Color rightLegColor = Color.green;
	public Color leftLegColor = Color.green;
	
	public int gunBulletCount;
	public string gunName;
	public int gunMagazineSize;
	public int currentLazerCount;
	public string lazerName;
	public int lazerFuelSize;
	public GameObject currentTarget;
	// Use this for initialization
	void Start () {
		// Each texture is looked up by name under Resources, and the as cast leaves the field null
		// if the loaded asset is not a Texture2D.
		crossHair = Resources.Load("CrossHair") as Texture2D;
		targetBox = Resources.Load("targetBox") as Texture2D;
		headgreen = Resources.Load("headgreen") as Texture2D;
		chestgreen = Resources.Load("chestgreen")as Texture2D;
		rightarmgreen = Resources.Load("rightarmgreen")as Texture2D;
		leftarmgreen = Resources.Load("leftarmgreen")as Texture2D;
		rightleggreen = Resources.Load("rightleggreen")as Texture2D;
		leftleggreen = Resources.Load("leftleggreen")as Texture2D;
		greyground = Resources.Load("greyground")as Texture2D;

		Screen.lockCursor = true;
		// Resetting to green here overrides any colors set in the inspector, so every part starts
		// undamaged.
		headColor = Color.green;
		chestColor = Color.green;
		rightArmColor = Color.green;
		leftArmColor = Color.green;
		rightLegColor= Color.green;
		leftLegColor = Color.green;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI() {
		
		// Bottom-left panel starting 75% down the screen, one fifth wide and one quarter high; on
		// 1920x1080 this is (0, 810, 384, 270). Every layer uses the same rect so the part
		// textures stack into one figure.
		Rect spot = new Rect(0,Screen.height*0.75F,Screen.width/5,Screen.height/4);
		// GUI.color is saved so the part tints do not carry over to the crosshair and labels; it
		// is restored after the last layer.
		Color tmp = GUI.color;
		GUI.DrawTexture(spot,greyground);
		GUI.color = chestColor;
		GUI.DrawTexture(spot,chestgreen);
		GUI.color = rightArmColor;
		GUI.DrawTexture(spot,rightarmgreen);
		GUI.color = leftArmColor;
		GUI.DrawTexture(spot,leftarmgreen);
		GUI.color = headColor;
		GUI.DrawTexture(spot,headgreen);
		GUI.color = leftLegColor;
		GUI.DrawTexture(spot,leftleggreen);
		GUI.color = rightLegColor;
		GUI.DrawTexture(spot,rightleggreen);
		GUI.color = tmp;
		
		// Half the texture size is subtracted so the crosshair's center sits on the screen center.
		GUI.DrawTexture(new Rect(Screen.width / 2 - (crossHair.width/2), Screen.height / 2 - (crossHair.height/2), crossHair.width, crossHair.height), crossHair);
		
		GUILayout.BeginArea(new Rect(10, 10, Screen.width/4, Screen.height/4 ));
		if(gunBool){
			GUI.skin = skin;
			GUILayout.Label(gunName+" : "+gunBulletCount.ToString());
		}
		if(laserBool){
			GUI.skin = skin;
			GUILayout.Label(lazerName);
			// The scrollbar works as a fuel gauge: value stays 0 and the thumb size is
			// currentLazerCount within the range 0 to lazerFuelSize.
			GUILayout.HorizontalScrollbar(0,currentLazerCount,0,lazerFuelSize);
		}
		if(currentTarget != null){
			TargetOverlay();
		
		}
		// The scene is searched by tag on every GUI call, so the count tracks spawns and
		// destructions live.
		GameObject[] targets = GameObject.FindGameObjectsWithTag("targets");
		GUILayout.Label("Targets: "+targets.Length.ToString());
		GUILayout.EndArea();
	}
	
	void TargetOverlay(){
		// The frustum test keeps the box from being drawn when the target's collider bounds are
		// outside the main camera's view.
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
		
		if(GeometryUtility.TestPlanesAABB(planes, currentTarget.collider.bounds)){
			// The box shrinks with distance; at 30 units it is 1500/30 = 50 pixels.
			float size = 1500 / Vector3.Distance(Camera.main.transform.position, currentTarget.transform.position);
			
			Vector2 spot = Camera.main.WorldToScreenPoint(currentTarget.transform.position);
			// Screen points have y measured from the bottom, but GUI rects measure from the top,
			// so y is flipped and shifted by half the size to center the box; with height 1080, y
			// 600 and size 50, this gives 455.
			spot.y = Screen.height - spot.y - size/2;
			spot.x = spot.x - size/2;
			
			
			GUI.DrawTexture(new Rect(spot.x,spot.y , size,size), targetBox);	
		}
	}
}
