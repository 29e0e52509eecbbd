/*
 * Moves this object back and forth along x or y around its start position, and reloads RaceScene
 * when the white or black object touches its trigger.
 */
using UnityEngine;


public class SideMove : MonoBehaviour {
    public GameObject white;
    public GameObject black;
    public float speed; //distance the platform moves per second
    public float distance; // how far the platform moves from its start in each direction
    float xStartPosition;
    float yStartPosition;
    public bool horizontal;


	// Use this for initialization
	void Start () {
        xStartPosition = transform.position.x;
        yStartPosition = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (horizontal)
        {
            // speed flips sign only after the position has passed start ± distance, so each swing
            // overshoots by up to one frame's step. Example: with start x 0, distance 2 and speed
            // 3, it moves right until x exceeds 2, then speed becomes -3 and it heads back until x
            // drops below -2.
            if (speed < 0 && transform.position.x < xStartPosition - distance)
            {
                speed *= -1;
            }
            else if (speed > 0)
            {
                if (transform.position.x > xStartPosition + distance)
                {
                    speed *= -1;
                }
            }
            transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y);
        }
        else
        {
            if (speed < 0 && transform.position.y < yStartPosition - distance)
            {
                speed *= -1;
            }
            else if (speed > 0)
            {
                if (transform.position.y > yStartPosition + distance)
                {
                    speed *= -1;
                }
            }
            transform.position = new Vector2(transform.position.x, transform.position.y + speed * Time.deltaTime);
        }
       
       
        

	}
    void OnTriggerEnter2D (Collider2D other)
    {
        if (other == white.collider2D || other == black.collider2D)
    {
        Application.LoadLevel("RaceScene");
    }
    }
}
