using UnityEngine;

/// <summary>
/// Fades the object's sprite toward targetAlpha, speed alpha units per second, while enabled. When it
/// gets there it disables itself and sends completionMessage to its object, with itself as the argument.
/// </summary>
public class TweenAlpha : MonoBehaviour {

	public float targetAlpha;
	public float speed = 1.0f;
	public string completionMessage = "TweenAlphaComplete";

	void Update () {
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		Color colour = sprite.color;
		colour.a = Mathf.MoveTowards(colour.a, targetAlpha, speed * Time.deltaTime);
		sprite.color = colour;
		if (colour.a == targetAlpha) {
			enabled = false;
			SendMessage(completionMessage, this);
		}
	}
}
