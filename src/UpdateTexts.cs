/*
 * Shows the five current color counters held by PersistanceControl.control as text once, when the
 * scene starts; the labels are not refreshed afterwards because Update does nothing.
 */
using UnityEngine;

public class UpdateTexts : MonoBehaviour {
	public GameObject textOrange;
	public GameObject textBlue;
	public GameObject textYellow;
	public GameObject textGreen;
	public GameObject textPurple;
	// Use this for initialization
	void Start () {
		// Concatenating with an empty string turns the number into text.
		textOrange.GetComponent<TextMesh>().text = ""+PersistanceControl.control.currentOrange;
		textBlue.GetComponent<TextMesh>().text = ""+PersistanceControl.control.currentBlue;
		textYellow.GetComponent<TextMesh>().text = ""+PersistanceControl.control.currentYellow;
		textGreen.GetComponent<TextMesh>().text = ""+PersistanceControl.control.currentGreen;
		textPurple.GetComponent<TextMesh>().text = ""+PersistanceControl.control.currentPurple;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
