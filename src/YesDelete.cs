/*
 * Acts as one button of a delete confirmation: a click on its collider wipes the saved levels when
 * yes is set, and otherwise just cancels; either way the dialog is hidden.
 */
using UnityEngine;

public class YesDelete : MonoBehaviour {

	public bool yes;
	public GameObject yesObj, noObj,textObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		Debug.DrawRay( ray.origin, ray.direction, Color.green );
		RaycastHit hit;
		if( Input.GetMouseButtonDown(0) && GetComponent<Collider>().Raycast( ray, out hit, 100.0f ) )
		{
			if(yes){
				Debug.Log ("Delete Leveles");
				// Assumes each saved jagged array holds at least 25 by 25 entries.
				for(int x=0;x<25;x++){
					for(int y=0;y<25;y++){
					PersistanceControl.control.savedVerticalWallsJag[x][y] = 0;
					PersistanceControl.control.savedHorizontalWallsJag[x][y] = 0;
					PersistanceControl.control.savedEnemyJag[x][y] = 0;
					PersistanceControl.control.savedItemsJag[x][y] = 0;
					}
				}
				PersistanceControl.control.currentSaved = 0;
				PersistanceControl.control.SaveData ();
			}
			// Disabling the colliders as well as the renderers stops the hidden buttons from
			// taking further clicks.
			yesObj.GetComponent<SpriteRenderer>().enabled =false;
			yesObj.GetComponent<BoxCollider>().enabled=false;
			noObj.GetComponent<SpriteRenderer>().enabled=false;
			noObj.GetComponent<BoxCollider>().enabled=false;
			textObj.GetComponent<MeshRenderer>().enabled=false;
		}
	}
}
