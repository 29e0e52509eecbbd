/*
 * Shows this button only in custom-levels or testing mode; a click on it reveals the yes and no
 * buttons and the text mesh.
 */
using UnityEngine;

public class DeleteSavedLevels : MonoBehaviour {

	public GameObject yesObj;
	public GameObject noObj;
	public GameObject textObj;

	void Start () {
		// Both the sprite and the 3D box collider are switched, so a hidden button cannot be
		// clicked.
		if (PersistanceControl.control.inCustomLevelsMode == true || PersistanceControl.control.inTestingMode == true) {
			this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			this.gameObject.GetComponent<BoxCollider>().enabled = true;
		} else {
			this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		//Ray Cast Detection
		Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(mouseRay.origin, mouseRay.direction, Color.green);
		RaycastHit hit;
		// Only a press on this frame whose ray hits this object's own collider within 100 units
		// counts.
		if (Input.GetMouseButtonDown(0) && (collider.Raycast(mouseRay, out hit, 100.0F))) {
			yesObj.GetComponent<SpriteRenderer>().enabled = true;
			yesObj.GetComponent<BoxCollider>().enabled = true;	
			noObj.GetComponent<SpriteRenderer>().enabled = true;
			noObj.GetComponent<BoxCollider>().enabled = true;
			textObj.GetComponent<MeshRenderer>().enabled = true;
		}
	}
}
