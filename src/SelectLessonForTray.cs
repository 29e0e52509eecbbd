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
	Ray mseRay;
	bool pressed;
	bool buttonHit;
	SpriteRenderer sprRenderer;
	
	GameObject [] purchaseableBikes;
	
	
	
	
	void Start()
	{
		// Seeds the ray so the debug draw in Update has a value before the first press.
		mseRay =  Camera.main.ScreenPointToRay(Input.mousePosition);
		sprRenderer = GetComponent<SpriteRenderer>();
		// levelsLocked is zero-based and level starts at 1. Only a zero entry clears locked.
		if(PersistanceControl.control.levelsLocked[level - 1] == 0){
			locked = false;
		}
	}
	
	/// <summary>
	/// A tap counts only if the press began on this collider and the release lies within 1 world
	/// unit of the press point on both axes. A longer drag selects nothing.
	/// </summary>
	void Update () {
		
        
        Debug.DrawRay(mseRay.origin, mseRay.direction, Color.green);
        if (!pressed)
        {
            if (Input.GetMouseButtonDown(0))
            {
                
				// The press ray stays in mseRay so the release point can be compared with it.
				mseRay =  Camera.main.ScreenPointToRay(Input.mousePosition);
                Debug.Log("Pressed == false");
                pressed = true;

                RaycastHit mouseHit;


                if (!buttonHit && collider.Raycast(mseRay, out mouseHit, 100.0f))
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
					var mseRay2 = Camera.main.ScreenPointToRay(Input.mousePosition);
					Debug.Log("MouseUp");
					
					bool moveCheckX = false;
					bool moveCheckY = false;
					
		
					// Example: a press at x 2.3 and a release at x 1.6 give 0.7, which is under 1,
					// so X passes.
					if(mseRay.origin.x > mseRay2.origin.x)
					{
						
					if(mseRay.origin.x - mseRay2.origin.x < 1.0f) 
					{
					if(mseRay.origin.x - mseRay2.origin.x > -1.0f)
						{
							
							Debug.Log("old x: " + mseRay.origin.x);
							Debug.Log("WTF x1");
							
							Debug.Log("new x: " + mseRay2.origin.x);
							Debug.Log(mseRay.origin.x - mseRay2.origin.x);

							moveCheckX = true;
						}
					}
						
					}
					else
					{
							Debug.Log("old x: " + mseRay.origin.x);
							Debug.Log("WTF x2");
							
							Debug.Log("new x: " + mseRay2.origin.x);
						if(mseRay2.origin.x - mseRay.origin.x < 1.0f) 
						{
						if(mseRay2.origin.x - mseRay.origin.x > -1.0f)
						{
							Debug.Log(mseRay2.origin.x - mseRay.origin.x);
							moveCheckX = true;
						}
					}
					}
					// Same 1-unit window on Y. Equal positions fall to the else branch with a
					// difference of zero.
					if(mseRay.origin.y > mseRay2.origin.y)
					{
					if(mseRay.origin.y - mseRay2.origin.y < 1.0f) 
					{
						Debug.Log(mseRay.origin.y - mseRay2.origin.y);
						moveCheckY = true;

					}
					}
					else
					{
					if(mseRay2.origin.y - mseRay.origin.y < 1.0f) 
					{
						Debug.Log(mseRay.origin.y - mseRay2.origin.y);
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
			// Only the RaceScene target stores the level in currentLevel before loading.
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
