/*
 * Acts as a level button inside a tray and fires only when a press that started on the collider is
 * released close to where it began. Update keeps pressed and buttonHit across frames. The press
 * stores its ray and records whether it hit, and the release compares the two ray origins before
 * TouchEnded stores level and loads the scene.
 */
using UnityEngine;


public class SelectLessonForTray : TouchHandler 
{	
	
	public string transitionToScene = "RaceScene";
	
	public int level;
	public bool locked;
	public bool bike;
	public int price;
	public int levelLength;
	
	public Vector3 touchStartPosition;
	Ray pressRay;
	bool pressed;
	bool buttonHit;
	SpriteRenderer sprRenderer;
	
	GameObject [] purchaseableBikes;
	
	
	
	
	void Start()
	{
		// Gives pressRay a value before the first press so the debug ray in Update has something
		// to draw.
		pressRay =  Camera.main.ScreenPointToRay(Input.mousePosition);
		sprRenderer = GetComponent<SpriteRenderer>();
		if(PersistanceControl.control.levelsLocked[level - 1] == 0){
			locked = false;
		}
	}
	
	void Update () {
		
        
        Debug.DrawRay(pressRay.origin, pressRay.direction, Color.green);
        if (!pressed)
        {
            if (Input.GetMouseButtonDown(0))
            {
                
				// The press ray stays in pressRay so the release point can be compared with it.
				pressRay =  Camera.main.ScreenPointToRay(Input.mousePosition);
                Debug.Log("Pressed == false");
                pressed = true;

                RaycastHit mouseHit;


                // buttonHit is set only when the press lands on this collider; a press elsewhere
                // still sets pressed, so the matching release just resets it.
                if (!buttonHit && collider.Raycast(pressRay, out mouseHit, 100.0f))
                {
                    var sr = GetComponent<SpriteRenderer>();
                    Debug.Log("You clicked a button named: " + sr.sprite.name);


                    buttonHit = true;
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                pressed = false;

                if (buttonHit)
                {
					
                    buttonHit = false;
					var releaseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
					Debug.Log("MouseUp");
					
					bool moveCheckX = false;
					bool moveCheckY = false;
					
		
					// Together with the else branch, this accepts the release only if the x
					// origins differ by less than 1 world unit either way, and the y test after it
					// does the same, so both must hold. Example: a press at (2.3, 1.0) and a
					// release at (1.8, 1.4) give dx 0.5 and dy 0.4, so TouchEnded runs; a release
					// 1.5 units to the side does nothing.
					if(pressRay.origin.x > releaseRay.origin.x)
					{
						
					if(pressRay.origin.x - releaseRay.origin.x < 1.0f) 
					{
					if(pressRay.origin.x - releaseRay.origin.x > -1.0f)
						{
							
							Debug.Log("old x: " + pressRay.origin.x);
							Debug.Log("WTF x1");
							
							Debug.Log("new x: " + releaseRay.origin.x);
							Debug.Log(pressRay.origin.x - releaseRay.origin.x);

							moveCheckX = true;
						}
					}
						
					}
					else
					{
							Debug.Log("old x: " + pressRay.origin.x);
							Debug.Log("WTF x2");
							
							Debug.Log("new x: " + releaseRay.origin.x);
						if(releaseRay.origin.x - pressRay.origin.x < 1.0f) 
						{
						if(releaseRay.origin.x - pressRay.origin.x > -1.0f)
						{
							Debug.Log(releaseRay.origin.x - pressRay.origin.x);
							moveCheckX = true;
						}
					}
					}
					if(pressRay.origin.y > releaseRay.origin.y)
					{
					if(pressRay.origin.y - releaseRay.origin.y < 1.0f) 
					{
						Debug.Log(pressRay.origin.y - releaseRay.origin.y);
						moveCheckY = true;

					}
					}
					else
					{
					if(releaseRay.origin.y - pressRay.origin.y < 1.0f) 
					{
						Debug.Log(pressRay.origin.y - releaseRay.origin.y);
						moveCheckY = true;

					}
					}
					if(moveCheckX)
					{
						if(moveCheckY)
						{
                    	TouchEnded();
						}
					}
                }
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
			if(transitionToScene == "RaceScene")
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
