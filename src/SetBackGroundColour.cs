/*
 * Paints the camera background with a flat colour picked by the saved currentColour index, from 0
 * for orange to 5 for red, in the order of levelColourVectors.
 */
using UnityEngine;

public class SetBackGroundColour : MonoBehaviour {

    public Color orange;
    public Color blue;
    public Color yellow;
    public Color green;
    public Color purple;
    public Color red;
    public Color[] levelColourVectors;

	// Use this for initialization
	void Start () 
    {
        
        camera.clearFlags = CameraClearFlags.SolidColor;
        levelColourVectors = new Color[]{orange, blue, yellow, green, purple, red, };

        camera.backgroundColor = levelColourVectors[PersistanceControl.control.currentColour];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
