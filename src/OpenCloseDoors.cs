/*
 * Toggles a set of doors whenever either player enters this trigger. Each listed door's collider
 * and sprite are switched together, and then the state flag flips so the next entry does the
 * opposite.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenCloseDoors : MonoBehaviour {
	public bool openOrClosed = false;
	
	public GameObject door1;
	public GameObject door2;
	public GameObject door3;
	public GameObject door4;
	public GameObject door5;
	public GameObject door6;
	public GameObject door7;
	public GameObject door8;
	public GameObject door9;
	public GameObject door10;
	public GameObject door11;
	public GameObject door12;
	public List<GameObject> doors;
	
	public GameObject white;
	public GameObject black;
	
	// Use this for initialization
	void Start () {
		doors.Add(door1);
		doors.Add(door2);
		doors.Add(door3);
		doors.Add(door4);
		doors.Add(door5);
		doors.Add(door6);
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		Debug.Log("Collided");
		Debug.Log(other);
		if(other == white.collider2D || other == black.collider2D){
			Debug.Log("Black or White");
			foreach(GameObject door in doors){
				if(door != null){
					// openOrClosed starts false, so the first entry hides the doors and the second
					// shows them again.
					door.GetComponent<BoxCollider2D>().enabled = openOrClosed;
					door.GetComponent<SpriteRenderer>().enabled = openOrClosed;
				}
			}
			
			openOrClosed = !openOrClosed;
		}
	}
}
