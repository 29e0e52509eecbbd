using UnityEngine;

/// <summary>
/// Script that sends messages to interested parties for touch begin, end, and cancel. Also handles detecting mouse clicks for desktop.
/// </summary>
public class TouchHandler : MonoBehaviour {
	
	private bool didMouseDown = false;
	
	public virtual void Start() {
	}
	
	public virtual void Update () {
		
		foreach(Touch touch in Input.touches) {
			
			// Is this touch over the GUITexture
			if(guiTexture.HitTest(touch.position)) {
				
				// Send the message based on what the touch's phase is. If anybody is
				// listening they'll receive it
				switch (touch.phase)
				{
				case TouchPhase.Began:
					SendMessage("TouchBegan");
					break;
				case TouchPhase.Moved:
					SendMessage("TouchMoved");
					break;
				case TouchPhase.Ended:
					SendMessage("TouchEnded");
					break;
				case TouchPhase.Canceled:
					SendMessage("TouchCancelled");
					break;
				case TouchPhase.Stationary:
					SendMessage("TouchStationary");
					break;
				}
			}
		}
		
		// Alternative mouse input, primarily for debugging
		
		// Track when the mouse is pressed and make a note if it was over this
		// button....
		if(Input.GetMouseButtonDown(0)) {
			if(guiTexture.HitTest(Input.mousePosition)) {
				didMouseDown = true;
				SendMessage("TouchBegan");
			}
		}
		// Fire the TouchEnded message when the mouse was released, doesn't require
		// the mouse to be still over the guitexture
		else if (didMouseDown == true && Input.GetMouseButtonUp(0)) {
			didMouseDown = false;
			SendMessage("TouchEnded");			
		}
	}
}
