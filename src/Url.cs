/*
 * Quits on Escape, and opens a fixed store page when a left click ray hits this object's collider
 * within 100 units.
 */
using UnityEngine;

public class Url : MonoBehaviour {

   void Update(){
    	if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit ();
		}
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		Debug.DrawRay( ray.origin, ray.direction, Color.green );
		RaycastHit hit;
		if( Input.GetMouseButtonDown(0) && GetComponent<Collider>().Raycast( ray, out hit, 100.0f ) )
		{
			Debug.Log ("Level Selected:");
            TouchEnded();
		}
   
   }

    void TouchEnded()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameapp");
    }

    void TouchCancelled()
    {
    }
	
}
