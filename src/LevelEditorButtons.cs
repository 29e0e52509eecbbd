/*
 * Turns a click on this button's collider into a message sent to this object and its parents,
 * chosen by the direction string set on the button. The message names match the LevelEditor
 * methods for moving, cycling types, placing items, saving and testing.
 */
using UnityEngine;

public class LevelEditorButtons : MonoBehaviour {

	public GameObject text;

	public string direction;

	private float time;
	private float timeRate = 0.01f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//Ray Cast Detection
		Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(mouseRay.origin, mouseRay.direction, Color.green);
		RaycastHit hit;
		// Only a press on this frame whose ray hits this button's collider within 100 units
		// counts.
		if (Input.GetMouseButtonDown(0) && (collider.Raycast(mouseRay, out hit, 100.0F))) {
			Debug.Log ("Collider HIT:");
			// Each check runs on its own, and a direction string that matches none sends nothing.
			if (direction == "up") {
				SendMessageUpwards("Up");
			}
			if (direction == "down") {
				SendMessageUpwards("Down");
			}
			if (direction == "right") {
				SendMessageUpwards("Right");
			}
			if (direction == "left") {
				SendMessageUpwards("Left");
			}
			if (direction == "wallLeft") {
				SendMessageUpwards("WallLeft");
			}
			if (direction == "wallRight") {
				SendMessageUpwards("WallRight");
			}
			if (direction == "enemyRight") {
				SendMessageUpwards("EnemyRight");
			}
			if (direction == "enemyLeft") {
				SendMessageUpwards("EnemyLeft");
			}
			if (direction == "thingRight") {
				SendMessageUpwards("ThingRight");
			}
			if (direction == "thingLeft") {
				SendMessageUpwards("ThingLeft");
			} 

			if (direction == "wall") {
				SendMessageUpwards("Wall");
			}
				
			if (direction == "enemy") {
				SendMessageUpwards("Enemy");
			}
				

			if (direction == "thing") {
				SendMessageUpwards("Thing");
			}
				

			// Submit and test first set the status text, which LevelEditor later clears or
			// replaces after saving or loading.
			if (direction == "submit") {
				text.GetComponent<TextMesh>().text = "Saving";
				SendMessageUpwards("Submit");
			}
				
			if (direction == "test") {
				text.GetComponent<TextMesh>().text = "Loading";
				SendMessageUpwards("Test");
			}
		}			

		}
}
