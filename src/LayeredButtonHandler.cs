using UnityEngine;

/// <summary>
/// Layered button handler. Detects clicks and messages up the heirarchy.
/// </summary>
public class LayeredButtonHandler : MonoBehaviour
{
	//Variable to prevent accidental multi-clicks
	private bool wasClicked = false;
	// The parent at the press: a tray lets go of a pressed icon, and still hears its release.
	private Transform parentAtClick;
		
	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(ray.origin, ray.direction, Color.green);
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit[] hits;
			// -1 sets every bit, so the raycast tests all layers.
			LayerMask mask = -1;
			// Colliders farther than 100 units are ignored.
			hits = Physics.RaycastAll(ray, 100.0f, mask);
			
			// Store the distance and transform of the hit that is closest to the mouse
			if(hits.Length > 0)
			{
				float nearestHit = hits[0].distance;
				RaycastHit nearestRaycastHit = hits[0];
				
				foreach(RaycastHit hit in hits)
				{
					if(nearestHit > hit.distance)
					{
						nearestHit = hit.distance;
						nearestRaycastHit = hit;
					}
				}
				
				// Only the closest collider counts, so a button hidden behind another never fires.
				if(nearestRaycastHit.collider == collider)
				{
					parentAtClick = transform.parent;
                    SendMessageUpwards("ButtonClicked", gameObject, SendMessageOptions.DontRequireReceiver);
					wasClicked = true;
                }
            }
        }
		else if(Input.GetMouseButtonUp(0) && wasClicked)
		{
			// This fires wherever the mouse is released, as long as the press started on this
			// button.
			SendMessageUpwards("ButtonLetGo", gameObject, SendMessageOptions.DontRequireReceiver);
			if(transform.parent == null && parentAtClick != null)
				parentAtClick.SendMessageUpwards("ButtonLetGo", gameObject, SendMessageOptions.DontRequireReceiver);
			wasClicked = false;
		}
	}
}
