/*
 * Shows the saved maximum level of one colour in this object's TextMesh when the scene starts.
 */
using UnityEngine;


public class TextLoadMaxLevel : MonoBehaviour {

    public int type;
	// Use this for initialization
	void Start () {
        // type 1 to 5 selects orange, blue, yellow, green or purple; any other value leaves the
        // text as set in the scene.
        if(type == 1)
        {
            gameObject.GetComponent<TextMesh>().text = "" + PersistanceControl.control.maxOrange;
        }
        if(type == 2)
        {
            gameObject.GetComponent<TextMesh>().text = "" + PersistanceControl.control.maxBlue;
        }if(type == 3)
        {
            gameObject.GetComponent<TextMesh>().text = "" + PersistanceControl.control.maxYellow;
        } if(type == 4)
        {
            gameObject.GetComponent<TextMesh>().text = "" + PersistanceControl.control.maxGreen;
        } if(type == 5)
        {
            gameObject.GetComponent<TextMesh>().text = "" + PersistanceControl.control.maxPurple;
        }


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
