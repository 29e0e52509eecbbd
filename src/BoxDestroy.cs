/*
 * Destroys this object when the assigned ball enters its trigger.
 */
using UnityEngine;

public class BoxDestroy : MonoBehaviour {
	public GameObject ballThatsDestroys;

	void OnTriggerEnter2D(Collider2D other) {
		if (other == ballThatsDestroys.collider2D) {
			Destroy(this.gameObject);
		}
	}
}
