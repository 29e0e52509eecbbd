/*
 * Jitters this object randomly every frame and loads RaceScene when either player touches it.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour {
	public float movementSpeed;
	
	public GameObject white;
	public GameObject black;
	
	// Update is called once per frame
	void Update () {
		// Integer Random.Range excludes 6, so each offset is -5 to 5 times movementSpeed, scaled
		// by frame time.
		transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(Random.Range(-5,6) * movementSpeed, Random.Range(-5,6) * movementSpeed, 0), Time.deltaTime);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other == white.collider2D || other == black.collider2D){
			Application.LoadLevel("RaceScene");
		}
	}
}
