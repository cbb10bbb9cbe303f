/*
 * Keeps the selected target for the HUD. Start takes a snapshot of every object tagged targets and
 * selects the first one. upDateTarget copies the selection into guiHud.currentTarget, which
 * HomingMissile reads when it starts. Each Tab press, when any targets exist, moves the index
 * forward and wraps it to zero after the last target.
 */
using UnityEngine;



 
 
public class TargetAcquisition : MonoBehaviour {

	public GameObject currentTarget;
	
	public guiHud HUD;
	
	private GameObject[] targetList;
	
	private int currentTargetnum;
	
	

	
	// Use this for initialization

	void Start () 
	{
		targetList 		= GameObject.FindGameObjectsWithTag("targets");
		HUD 			= GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		
		// With no targets at start, currentTarget stays unset until the first Tab.
		if(targetList.Length > 0){
			
		currentTarget 	= targetList[0];
		
		upDateTarget();
		}
	}
	
	// Update is called once per frame

	void Update ()
	{ 		
		
		if(Input.GetKeyDown(KeyCode.Tab))
		{
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("targets");
		
			if(enemies.Length > 0){			
				SwitchTargets();		
			}
		}
		
	}
	
	void SwitchTargets()
	{	
		int length = targetList.Length;
		
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("targets");
		
		// The cached array is rebuilt only when the number of tagged objects differs from its
		// length; if targets are swapped without the count changing, the old array is kept.
		if(enemies.Length != length)
		{
			targetList 		= GameObject.FindGameObjectsWithTag("targets");
			length			=  targetList.Length;
		}
		
				// With three targets the index goes 0, 1, 2, then back to 0; if a rebuild shrinks
				// the list, an index at or past its end also wraps to 0.
				if(currentTargetnum < (length - 1))
		{
			currentTargetnum++;
			
			currentTarget = targetList[currentTargetnum];
	
			upDateTarget();
		}else
		{
			
		
			currentTargetnum = 0;
			
			currentTarget = targetList[currentTargetnum];
	
			upDateTarget();
		}

	}
	

	
	
	void upDateTarget()
	{
			HUD.currentTarget = currentTarget;
	}
	
	
} 
