using UnityEngine;

public class AndroidBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Unity reports the Android back key as KeyCode.Escape, so this returns to the menu from
		// any scene holding this script.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MenuScene");
		}
	}
}
