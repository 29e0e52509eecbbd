/*
 * Reports the held direction button to this object and its parents: a touch or click whose ray
 * hits this button sends its own direction and the Not message for the other three.
 */
using UnityEngine;

public class MovementButtons : MonoBehaviour {
	
	public string direction;

	void Update () {
		// A touch counts for as long as it is held, but the mouse button only on the frame it is
		// pressed.
		if (Input.touchCount != 0 || Input.GetMouseButtonDown(0)) {
			//Ray Cast Detection
			Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			Debug.DrawRay(mouseRay.origin, mouseRay.direction, Color.green);
			RaycastHit hit;
			// Input that misses this button sends nothing from it, so directions are only all
			// released when there is no input at all.
			if (collider.Raycast(mouseRay, out hit, 100.0F)) {
				if (direction == "up") {
					SendMessageUpwards("Up");
				} else {
					SendMessageUpwards("NotUp");
				}
				
				if (direction == "down") {
					SendMessageUpwards("Down");
				} else {
					SendMessageUpwards("NotDown");
				}
				
				if (direction == "right") {
					SendMessageUpwards("Right");
				} else {
					SendMessageUpwards("NotRight");
				}
				
				if (direction == "left") {
					SendMessageUpwards("Left");
				} else {
					SendMessageUpwards("NotLeft");
				}
			}
		} else {
			// Once no touch is held, every direction is let go, so the velocities decay.
			SendMessageUpwards("NotUp");
			SendMessageUpwards("NotDown");
			SendMessageUpwards("NotRight");
			SendMessageUpwards("NotLeft");
		}
	}
}
