/*
 * Turns a click on this object's collider into a scene change. Start unlocks the button when its
 * saved lock flag is 0, and Update raycasts each press against the collider. TouchEnded then picks
 * the target: the editor in testing mode, otherwise the configured scene, first storing level as
 * the current level when that scene is RaceScene.
 */
using UnityEngine;


public class SelectLesson : TouchHandler 
{	
	
	public string transitionToScene = "RaceScene";
	public GameObject NotDestroyableContainer;
	
	public int level;
	public bool locked;
	public bool bike;
	public int price;
	public bool editorExit;
	
	GameObject [] purchaseableBikes;
	
	
	
	
	void Start()
	{
		// level is counted from 1, so level 1 reads levelsLocked[0] and level 0 would index out of
		// range. A non-zero entry leaves the Inspector value of locked as it is.
		if(PersistanceControl.control.levelsLocked[level - 1] == 0){
			locked = false;
		}
	}
	
	void Update () {
        var mouseRay =  Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit mouseHit;

        Debug.DrawRay(mouseRay.origin, mouseRay.direction, Color.green);
        if (Input.GetMouseButtonDown(0))
        {
            if (collider.Raycast(mouseRay, out mouseHit, 100.0f))
            {
                var sr = GetComponent<SpriteRenderer>();
                Debug.Log("You clicked a button named: " + sr.sprite.name);

                TouchEnded();
            }
        }
    }
	
	
	
	void TouchBegan()
	{
	}
	void TouchEnded()
	{
		if(!locked)
		{
			if(PersistanceControl.control.inTestingMode)
			{
				if(NotDestroyableContainer != null){
					NotDestroyableContainer.SetActive(true);
				}
				Application.LoadLevel("EditorScene");
			}
			else if(transitionToScene == "RaceScene")
			{
				if (!transitionToScene.Equals("Empty"))
       		 	{
					PersistanceControl.control.currentLevel=level;
        				Application.LoadLevel(transitionToScene);
					
        		}
        		else
        		{
          		  Debug.LogError("TransitionButton: No Scene name specified for button", this);

        		} 
			}
			else if(editorExit)
			{
				Destroy(gameObject.transform.parent.transform.parent.gameObject);
				Application.LoadLevel(transitionToScene);
			}
			else
			{

				Application.LoadLevel(transitionToScene);
			}
		}
	}
	void TouchCancelled()
	{
	}
	
}
