/*
 * Draws the main menu with immediate-mode GUILayout. The button labels sit in a centred area half
 * the screen's size, and the logo loaded from Resources sits in a full-width area moved up by a
 * quarter of the screen. Clicking a button passes its label to buttonAction, where only Start does
 * anything, which is loading level3.
 */
using UnityEngine;

using System.Collections;




public class Menu : MonoBehaviour {
	
	private Texture2D title;
	
	public GUISkin tar;

	
	/// <summary>
	/// The screen size is read once at start, so the layout ignores later resolution changes.
	/// </summary>
	private int sw;
	
	private int sh;
	
	/// <summary>
	/// The loop in OnGUI reads exactly this many entries from buttonList, so it must not exceed the
	/// three labels added in Start.
	/// </summary>
	private int numOfButton = 3;
	
	private ArrayList buttonList = new ArrayList();
	
	

	
	// Use this for initialization

	void Start () {	
		
		sw = Screen.width;
		
		sh = Screen.height;
		
		title		   = Resources.Load("logo") as Texture2D;
		
		
		buttonList.Add("Start");
		
		buttonList.Add("Instructions");
		
		buttonList.Add("Exit");
		
}
	
	// Update is called once per frame

	void Update () 
	{

	}
	
	
	
	
	
	
	void OnGUI() 
	{
		GUI.skin = tar;
		// On a 1920x1080 screen this area is 960x540 and starts at (480, 270).
		GUILayout.BeginArea(new Rect(sw/4,sh/4,sw/2,sh/2));
		
		GUILayout.BeginVertical();
		
		GUILayout.FlexibleSpace();
		
		
		for(int i =  0; i < numOfButton; i++)
		{
		
			string name = buttonList[i].ToString();
			
			if(GUILayout.Button(name))
			{
					buttonAction(name);
			}
		}
			

		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndVertical();
		
		GUILayout.EndArea();
		
		
		// Moving the area up by a quarter of the screen height places the logo in the upper part
		// of the screen.
		GUILayout.BeginArea(new Rect(0, -sh/4,sw,sh));
		
		GUILayout.BeginVertical();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.Box(title);
		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndVertical();
		
		GUILayout.EndArea();	
		
		
	}
	
	void buttonAction(string action)
	{	
		
		if(action == "Start")
		{
			Application.LoadLevel("level3");	
		}
		
	}

}
