using UnityEngine;

/// <summary>
/// Choreographs the splash (info) screens
/// </summary>
public class TitleScreenChoreographer : MonoBehaviour {
	
	public string nextScene = string.Empty; // The scene to load next
	
	/// <summary>
	/// This is the method that will be called as the TweenAlpha's completionMessage
	/// </summary>
	/// <param name='ta'>
	/// The TweenAlpha script that finished
	/// </param>
	void TweenAlphaComplete(TweenAlpha ta) {
		
		// Change the tween motion so that it'll send a completion message when it's done
		// and appear again.
		ta.completionMessage = "GotoNextSlide";
		// The fade back to full opacity then sends GotoNextSlide, so the scene changes only after
		// the slide has reappeared.
		ta.targetAlpha = 1.0f;
		ta.enabled = true;
		
	}
	
	/// <summary>
	/// Load the next scene
	/// </summary>
	void GotoNextSlide() {
		
		Application.LoadLevel(nextScene);
		
	}
	
}
