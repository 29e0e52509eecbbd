/*
 * Lets an icon be pulled out of a tray. A click on an icon leaves a copy in the tray, detaches the
 * original and draws it on top, and starts a vertical drag of the tray.
 */
using UnityEngine;




public class TrayBehavior : MonoBehaviour 
{
	public static UnityEngine.Plane VerticalIconPlane;

	public GameObject trayCollider;
	float startY;
	
	Vector3 iconTrayStartPos;
	
	// Use this for initialization
	void Start () 
	{
		iconTrayStartPos = transform.position;
		VerticalIconPlane = new UnityEngine.Plane(Vector3.back, transform.position);
		// -1000 marks that no drag is in progress; ButtonClicked replaces it with the pointer's y.
		startY = -1000.0f;
	}
	
	void ButtonClicked(GameObject sender) 
	{
		
		Debug.Log("IconTray: " + sender + " was clicked");
	
		if (sender != trayCollider)
		{
			GameObject clickedClone = (GameObject)GameObject.Instantiate(sender, sender.transform.position, Quaternion.identity);
			sender.transform.parent = null;
			clickedClone.transform.parent = transform;
	
			sender.GetComponent<SpriteRenderer>().sortingOrder = 1000;
		}
		
		
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		startY = ray.origin.y;
	}
	
	// Update is called once per frame
	void Update () {
		if (startY > -1000.0f)
		{
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Vector3 movement;
			if (ray.origin.y < -1.0f) {
				movement = iconTrayStartPos;
				// The tray follows the pointer's change in y from its start position. Example:
				// startY -3 and a pointer at -2.5 put the tray 0.5 above its start; reaching y -1
				// or higher ends the drag.
				movement.y += (ray.origin.y - startY);
				transform.position = movement;
			}
			else {
				startY = -1000.0f;
			}
		}
	}
	
	void ButtonLetGo(GameObject sender) 
	{
		if (sender != trayCollider)
		{
			Debug.Log("An icon " + sender + " was released");
			Destroy(sender);
		}
		startY = -1000.0f;
	}
}
