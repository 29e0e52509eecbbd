/*
 * Drives a player body in a two-body race and resolves its collisions. FixedUpdate turns the
 * public horizontalMovement and verticalMovement into Rigidbody2D velocity, mirrored horizontally
 * for the bot. When the non-bot touches black, both are destroyed and the level counter rises. The
 * manager instance also updates five per-color progress counters in PersistanceControl.control,
 * then a scene is loaded and progress is saved.
 */
using UnityEngine;

public class playerController : MonoBehaviour
{
	public bool up, down, right, left,manager;
	public float speed, maxSpeed;
	public Vector2 movement;
	public bool inverse;
	public bool imitateBot;
	private bool maxLevelReached=false;
	public float horizontalMovement, verticalMovement;
	public GameObject white, black;
	private string SceneToGoTo = "RaceScene";
	
	/// <summary>
	/// Scales velocity by Time.deltaTime, unlike FixedUpdate, which overwrites the velocity on the
	/// next physics step.
	/// </summary>
	public void Move(float horizontal_input,float vertical_input)
	{
		movement = gameObject.GetComponent<Rigidbody2D> ().velocity;
		movement.x=horizontal_input * speed * Time.deltaTime;
		movement.y=vertical_input * speed * Time.deltaTime;
		gameObject.GetComponent<Rigidbody2D> ().velocity = movement;
	}

	// Use this for initialization
	void Start ()
	{
		// Only an instantiated white copy becomes manager, so only that object advances the color
		// counters.
		if (name == "white(Clone)") {
			manager=true;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if (imitateBot == false) {
			movement = new Vector2 (horizontalMovement, verticalMovement);
		} else {
			// A bot mirrors input on the x axis only.
			movement = new Vector2 (-horizontalMovement, verticalMovement);
		}
		GetComponent<Rigidbody2D>().velocity =  movement * speed;
	}
			
	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log (other.name);
		if (imitateBot == false) {
			// The gameObject != black check keeps black's own trigger from counting as a win.
			if( gameObject != black && black.GetComponent<Collider2D>() == other.GetComponent<Collider2D>()){
				Destroy(black);
				Destroy (gameObject);
				Debug.Log ("Current Level"+PersistanceControl.control.currentLevel);
				Debug.Log ("Black or White You Win!");
				PersistanceControl.control.currentLevel++;
				if(manager){
					// Each color is checked in turn. At its unlocked limit it only moves when it
					// is the chosen color (1 orange to 5 purple), either flagging the final level
					// or unlocking the next. Below the limit it simply advances. For example, with
					// chosen color 2 and blue at 3 of 3 available and max 5, blue becomes 4 with 4
					// available.
					if(PersistanceControl.control.currentOrange==PersistanceControl.control.maxAvailableOrange){
						if(PersistanceControl.control.currentTypeOfColor==1)
						{
							if(PersistanceControl.control.maxOrange==PersistanceControl.control.currentOrange){
								maxLevelReached =true;
							}
							else{
								PersistanceControl.control.currentOrange++;
								PersistanceControl.control.maxAvailableOrange = PersistanceControl.control.currentOrange;
							}
						}
					}
					else{
						// Orange was below its unlocked limit, so the next orange level is already
						// open.
						PersistanceControl.control.currentOrange++;
					}

					if(PersistanceControl.control.currentBlue==PersistanceControl.control.maxAvailableBlue){
						if(PersistanceControl.control.currentTypeOfColor==2)
						{
							if(PersistanceControl.control.maxBlue==PersistanceControl.control.currentBlue){
								maxLevelReached =true;
							}
							else{
								PersistanceControl.control.currentBlue++;
								PersistanceControl.control.maxAvailableBlue = PersistanceControl.control.currentBlue;
							}
						}
					}
					else{
						PersistanceControl.control.currentBlue++;
					}
					
					if(PersistanceControl.control.currentYellow==PersistanceControl.control.maxAvailableYellow){
						if(PersistanceControl.control.currentTypeOfColor==3)
						{
							if(PersistanceControl.control.maxYellow==PersistanceControl.control.currentYellow){
								maxLevelReached =true;
							}
							else{
								PersistanceControl.control.currentYellow++;
								PersistanceControl.control.maxAvailableYellow = PersistanceControl.control.currentYellow;
							}
						}
					}
					else{
						PersistanceControl.control.currentYellow++;
					}

					if(PersistanceControl.control.currentGreen==PersistanceControl.control.maxAvailableGreen){
						if(PersistanceControl.control.currentTypeOfColor==4)
						{
							if(PersistanceControl.control.maxGreen==PersistanceControl.control.currentGreen){
								maxLevelReached =true;
							}
							else{
								PersistanceControl.control.currentGreen++;
								PersistanceControl.control.maxAvailableGreen = PersistanceControl.control.currentGreen;
							}
						}
					}
					else{
						PersistanceControl.control.currentGreen++;
					}

					if(PersistanceControl.control.currentPurple==PersistanceControl.control.maxAvailablePurple){
						if(PersistanceControl.control.currentTypeOfColor==5)
						{
							if(PersistanceControl.control.maxPurple==PersistanceControl.control.currentPurple){
								maxLevelReached =true;
							}
							else{
								PersistanceControl.control.currentPurple++;
								PersistanceControl.control.maxAvailablePurple = PersistanceControl.control.currentPurple;
							}
						}
					}
					else{
						PersistanceControl.control.currentPurple++;
					}
				}



				// maxLevelReached returns to level selection instead of replaying the race.
				if (maxLevelReached == true) {
					Application.LoadLevel ("LevelSelectionScene");
				}
				else{
					Application.LoadLevel(SceneToGoTo);
				}
				// SaveData runs after LoadLevel is requested and stores the updated counters and
				// level.
				PersistanceControl.control.SaveData ();
		}
		}
		else if (black.GetComponent<Collider2D>() == other.GetComponent<Collider2D>() || white.GetComponent<Collider2D>() == other.GetComponent<Collider2D>())
		{
				// For the bot, touching either player restarts the race.
				Application.LoadLevel(SceneToGoTo);
		}
  }
}
