/*
 * Moves the white or black object to teleportDestination's position as soon as it enters this
 * trigger; other colliders pass through unaffected.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {
    public GameObject white;
    public GameObject black;
    public GameObject teleportDestination;
	// Use this for initialization
    void Start () {
        Debug.Log("Hello");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other == white.collider2D || other == black.collider2D )
        {
            other.transform.position = teleportDestination.transform.position;
        }
    }
}
