/*
 * Turns a click on this object's collider into a one-step change of the level number shown in a
 * TextMesh. The number exists only as text and is parsed on each click. With left set it
 * decrements down to 1; otherwise it increments under limits chosen by levelType and read from
 * PersistanceControl.control.
 */
using UnityEngine;

public class PrevOrNextLevel : MonoBehaviour {

	public GameObject levelTextObject;
	public bool left;
	public int levelType;
	
	void Update(){
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		Debug.DrawRay(ray.origin, ray.direction, Color.green);
		RaycastHit hit;
		// The ray must hit this object's own collider within 100 units in the frame the left
		// button goes down.
		if (Input.GetMouseButtonDown (0) && collider.Raycast(ray, out hit, 100.0f)) {
			
			Debug.Log("Collider HIT:");
			
			if(left){
				// Text that is not an integer makes Convert.ToInt32 throw a FormatException.
				if(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text) > 1 ){
					levelTextObject.GetComponent<TextMesh>().text = ""+(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text)-1);
				}
			}else{

				int textConverted = System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text);
				if(levelType == 1){
					// The number must be below both the overall and the available maximum.
					// Example: text 3 with maxOrange 5 and maxAvailableOrange 3 stays at 3.
					if(textConverted < PersistanceControl.control.maxOrange && textConverted < PersistanceControl.control.maxAvailableOrange){
						levelTextObject.GetComponent<TextMesh>().text = ""+(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text)+1);
					}
				}
				else if(levelType == 2){
					if(textConverted < PersistanceControl.control.maxBlue && textConverted < PersistanceControl.control.maxAvailableBlue){
						levelTextObject.GetComponent<TextMesh>().text = ""+(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text)+1);
					}
				}
				else if(levelType == 3){
					if(textConverted < PersistanceControl.control.maxYellow && textConverted < PersistanceControl.control.maxAvailableYellow){
						levelTextObject.GetComponent<TextMesh>().text = ""+(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text)+1);
					}
				}
				else if(levelType == 4){
					if(textConverted < PersistanceControl.control.maxGreen && textConverted < PersistanceControl.control.maxAvailableGreen){
						levelTextObject.GetComponent<TextMesh>().text = ""+(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text)+1);
					}
				}
				else if(levelType == 5){
					if(textConverted < PersistanceControl.control.maxPurple && textConverted < PersistanceControl.control.maxAvailablePurple){
						levelTextObject.GetComponent<TextMesh>().text = ""+(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text)+1);
					}
				}
				else if(levelType == 0){
					// levelType 0 uses a fixed ceiling of 20; a levelType outside 0 to 5 leaves
					// the number unchanged.
					if(textConverted < 20){
						levelTextObject.GetComponent<TextMesh>().text = ""+(System.Convert.ToInt32(levelTextObject.GetComponent<TextMesh>().text)+1);
					}
				}
			}
		}
	}
}
