using UnityEngine;

/// <summary>
/// Chaser that moves straight at target and restarts the race when it touches either player piece.
/// </summary>
public class chase : MonoBehaviour {
	public GameObject white, black, target;
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Step is capped by speed per second, so it never overshoots the target.
		transform.position = Vector2.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
	}
	void OnTriggerEnter2D(Collider2D other) { if (other == white.GetComponent<Collider2D>() || other == black.GetComponent<Collider2D>()) {
			Application.LoadLevel("RaceScene");
				
		}
	}
}
