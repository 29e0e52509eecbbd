/*
 * Moves the object each frame around a circle of radius mRadius centred on m_InitialPosition, and
 * reloads the race scene when either assigned object touches it.
 */
using UnityEngine;

public class Circling : MonoBehaviour {

	public GameObject white;
	public GameObject black;
	public float speed;

	public float mRadius = 2.5f;
	public float mPosition;
	public bool clockWise = true;
	private Vector3 m_InitialPosition;
	
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {

		if (clockWise == true) {
			mPosition += Time.deltaTime * speed;
		} else {
			mPosition += (-1f) * (Time.deltaTime * speed);
		}

		// Sin for x and Cos for y put angle 0 at the top, so a growing mPosition turns clockwise.
		Vector3 direction = new Vector3(Mathf.Sin(mPosition),Mathf.Cos(mPosition), 0f);
		transform.position = m_InitialPosition + direction * mRadius;

	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other == white.collider2D || other == black.collider2D) {
			Application.LoadLevel("RaceScene");
		}
	}
}
