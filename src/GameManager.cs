/*
 * Builds a 5-by-5 puzzle level when the scene starts, and goes back to a menu scene when Escape is
 * pressed. StartLevel reads wall flags, enemy codes and item codes from the shared
 * PersistanceControl.control object. It takes them from the editor's testing arrays, else from the
 * saved custom level picked by currentCustom, else from the built-in level picked by currentLevel.
 * It spawns the two balls first, then enables walls, then spawns enemies and items at grid cells
 * and gives each spawned script its ball references. Teleports, doors and buttons are gathered
 * into fields during the scan, and are linked only after the whole grid has been read.
 */
using UnityEngine;

/// <summary>
/// Scene component whose inspector fields supply the wall containers, the movement controller, the
/// ball prefabs and the enemy and item prefab tables; Start builds the level once and Update only
/// watches for Escape.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Parent of the vertical wall pieces. StartLevel finds its children by the names "1" to "25",
	/// so those child names must exist; a missing name makes Find return null and the following
	/// GetComponent call throw.
	/// </summary>
	public GameObject verticalWallContainer;
	/// <summary>
	/// Same rule as the vertical container: one child per wall flag index, named by that index plus
	/// one.
	/// </summary>
	public GameObject horizontalWallContainer;
	/// <summary>
	/// Object that carries the MovementController; it receives both balls and every controllable
	/// bot spawned for enemy codes 5 and 6.
	/// </summary>
	public GameObject controller;

	public int botCounter;

	/// <summary>
	/// Ball prefabs. Only their Rigidbody2D component is passed to Instantiate, so each prefab
	/// needs one, and the returned clone is used to reach the new GameObject.
	/// </summary>
	public GameObject white;
	public GameObject black;

	/// <summary>
	/// Enemy prefabs, picked by the code switch in StartLevel: index 0 for code 1, index 1 for code
	/// 2, index 3 for codes 3 and 4, indices 4 and 5 for codes 5 and 6, index 6 for code 7 and
	/// index 2 for codes 8 to 13. At least seven entries are read.
	/// </summary>
	public GameObject[] enemies;
	/// <summary>
	/// Item prefabs picked by item code. Codes up to 32 read indices up to 31, so an array shorter
	/// than 32 throws as soon as a level uses a code whose index lies past its end.
	/// </summary>
	public GameObject[] things;

	/// <summary>
	/// Teleport entrances by pair number 0 to 10. A repeated entrance code overwrites its slot, and
	/// the earlier clone then stays in the scene without ever being given a destination.
	/// </summary>
	private GameObject[] teleports;
	/// <summary>
	/// Teleport exits with the same pair numbering; the linking loop at the end makes slot k the
	/// destination of entrance slot k.
	/// </summary>
	private GameObject[] teleportsOut;
	/// <summary>
	/// Door slots for each colour, filled from index 0 upward in grid scan order and sized in
	/// StartLevel before the scan starts.
	/// </summary>
	private GameObject[] blueDoors;
	private GameObject[] redDoors;
	/// <summary>
	/// Last button of each colour placed by the scan. A second button of the same colour replaces
	/// the reference, and only the stored button is handed the doors; the earlier one keeps its
	/// ball references but no doors.
	/// </summary>
	private GameObject blueButton;
	private GameObject redButton;


	private int counter;

	/// <summary>
	/// Grid geometry in world units. Columns sit at -2.4 + col * 1.2, which puts the five columns
	/// at -2.4, -1.2, 0, 1.2 and 2.4. Rows use the same values mirrored, from 2.4 at the top row
	/// down to -2.4 at the bottom row.
	/// </summary>
	private float blockStartingPos = -2.4f; 
	private float blockDistance = 1.2f; 

	// Use this for initialization
	void Start () {
		// The level is built once, when the scene starts; nothing in this class builds it again
		// later.
		StartLevel();
	}

	// Update is called once per frame
	void Update () {
		// The testing flag decides where Escape leads. While a level from the editor is being
		// tested it returns to the editor scene, otherwise to level selection. Both calls load a
		// scene by name, so those names must be present in the build's scene list.
		if (PersistanceControl.control.inTestingMode) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.LoadLevel ("EditorScene");
			}
		}
		else {
			// Custom and built-in levels share this exit, because only the testing flag is checked
			// here.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.LoadLevel ("LevelSelectionScene");
			}

		}
	}

	/// <summary>
	/// Reads the active level data and instantiates everything on the board. The order of its steps
	/// matters. The balls come first, because enemies, boxes, buttons and teleports store
	/// references to them. Walls, enemies and items follow in grid order. Teleport and door links
	/// come last, because an exit or a door may appear later in the grid than the object that needs
	/// it.
	/// </summary>
	void StartLevel() {

		// Eleven slots per teleport array, one per pair: entrance codes 11 to 31 and exit codes 12
		// to 32. All slots start null, and the linking loop uses that to skip pairs the level does
		// not use.
		teleports = new GameObject[11];
		teleportsOut = new GameObject[11];
		// Each door colour has thirteen slots, one for each branch of the door slot search below.
		// Slots 0 to 11 go to the door1 to door12 fields filled on the button at the end.
		blueDoors = new GameObject[13];
		redDoors = new GameObject[13];

		// The white ball starts at the top-left (-2.5, 2.5) and the black ball at the bottom-right
		// (2.5, -2.5), just outside the outer cell centres at plus or minus 2.4.
		Rigidbody2D whiteBall = Instantiate(white.transform.rigidbody2D, new Vector3(-2.5f, 2.5f), Quaternion.identity) as Rigidbody2D;
		Rigidbody2D blackBall = Instantiate(black.transform.rigidbody2D, new Vector3(2.5f, -2.5f), Quaternion.identity) as Rigidbody2D;

		whiteBall.GetComponent<playerController> ().black = blackBall.gameObject;
		blackBall.GetComponent<playerController> ().black = blackBall.gameObject;
		// The movement controller gets both balls here, before the enemy scan passes any
		// controllable bot to it with AddBot.
		controller.GetComponent<MovementController>().white = whiteBall.gameObject;
		controller.GetComponent<MovementController>().black = blackBall.gameObject;


			// Vertical walls. A flag of 1 at index x turns on both the renderer and the collider
			// of child x+1, so the wall is drawn and blocks movement. Any other value leaves the
			// child as it is, because this method never switches a wall off. Example: index 0 with
			// flag 1 enables child "1", and index 24 enables child "25".
			for (int x = 0; x < 25; x++) {
				// The mode is tested again for every index, in a fixed order: testing first, then
				// custom, then built-in. If both flags are true, the testing arrays win.
				if (PersistanceControl.control.inTestingMode == true) {
					if (PersistanceControl.control.testingModeVerticalWalls [x] == 1) {
						verticalWallContainer.transform.Find ("" + (x + 1)).GetComponent<MeshRenderer> ().enabled = true;
						verticalWallContainer.transform.Find ("" + (x + 1)).GetComponent<BoxCollider2D> ().enabled = true;
					}
				} else if (PersistanceControl.control.inCustomLevelsMode == true) {
					// Saved custom levels are a jagged array with one row per level. currentCustom
					// picks the row and x the wall inside it, so every row read here needs at
					// least 25 entries.
					if (PersistanceControl.control.savedVerticalWallsJag [PersistanceControl.control.currentCustom] [x] == 1) {
						verticalWallContainer.transform.Find ("" + (x + 1)).GetComponent<MeshRenderer> ().enabled = true;
						verticalWallContainer.transform.Find ("" + (x + 1)).GetComponent<BoxCollider2D> ().enabled = true;
					}
				} else {
					// Built-in levels use the same layout, with the row picked by currentLevel.
					if (PersistanceControl.control.verticalWallsJag [PersistanceControl.control.currentLevel] [x] == 1) {
						verticalWallContainer.transform.Find ("" + (x + 1)).GetComponent<MeshRenderer> ().enabled = true;
						verticalWallContainer.transform.Find ("" + (x + 1)).GetComponent<BoxCollider2D> ().enabled = true;
					}
				}
			}
			// These two trace lines only report which data source is active; they do not affect
			// the build.
			Debug.Log ("PersistanceControl.control.inTestingMode" + PersistanceControl.control.inTestingMode);
			Debug.Log ("PersistanceControl.control.inCustomLevelsMode" + PersistanceControl.control.inCustomLevelsMode);

			// Horizontal walls follow the same flag rule and child naming as the vertical pass,
			// reading the horizontal array of whichever source is active.
			for (int y = 0; y < 25; y++) {
				if (PersistanceControl.control.inTestingMode == true) {
					if (PersistanceControl.control.testingModeHorizontalWalls [y] == 1) {
						horizontalWallContainer.transform.Find ("" + (y + 1)).GetComponent<MeshRenderer> ().enabled = true;
						horizontalWallContainer.transform.Find ("" + (y + 1)).GetComponent<BoxCollider2D> ().enabled = true;
					}
				} else if (PersistanceControl.control.inCustomLevelsMode == true) {
					if (PersistanceControl.control.savedHorizontalWallsJag [PersistanceControl.control.currentCustom] [y] == 1) {
						horizontalWallContainer.transform.Find ("" + (y + 1)).GetComponent<MeshRenderer> ().enabled = true;
						horizontalWallContainer.transform.Find ("" + (y + 1)).GetComponent<BoxCollider2D> ().enabled = true;
						// Trace output written for each horizontal wall enabled in custom mode.
						// The second line reads saved enemy row 0 at index 1 whichever custom
						// level is loaded, and changes nothing on the board.
						Debug.Log ("inCustomLevelsMode");
						Debug.Log ("savedEnemyJag[0][1]: " + PersistanceControl.control.savedEnemyJag [0] [1]);

					}
				} else {
					if (PersistanceControl.control.horizontalWallsJag [PersistanceControl.control.currentLevel] [y] == 1) {
						horizontalWallContainer.transform.Find ("" + (y + 1)).GetComponent<MeshRenderer> ().enabled = true;
						horizontalWallContainer.transform.Find ("" + (y + 1)).GetComponent<BoxCollider2D> ().enabled = true;
					}
				}
			}

			// Enemy pass over the 25 cells in row-major order: cell z lies in row z / 5 and column
			// z % 5. vertPos is the row plus one, and the + blockDistance term in the y formula
			// cancels that extra one. Example: z = 7 gives vertPos 2 and horizPos 2, so x = -2.4 +
			// 2 * 1.2 = 0 and y = 2.4 - 2 * 1.2 + 1.2 = 1.2.
			for (int z = 0; z < 25; z++) {
				int horizPos, vertPos;
				if (PersistanceControl.control.inTestingMode == true) {
					// In testing mode the cell position is computed before the code is checked, so
					// it is also computed for empty cells. Code 0 and any code above 13 match no
					// branch and spawn nothing.
					vertPos = (z / 5 + 1);
					horizPos = (z % 5);
					// Code 1 spawns a chase enemy from enemies[0] whose target is the black ball.
					// Its black and white fields are filled as well, as they are for every enemy
					// type whatever it targets.
					if (PersistanceControl.control.testingModeEnemies [z] == 1) {
						Rigidbody2D tempBot = Instantiate (enemies [0].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<chase> ().target = blackBall.gameObject;
						tempBot.GetComponent<chase> ().black = blackBall.gameObject;
						tempBot.GetComponent<chase> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.testingModeEnemies [z] == 2) {
						// Code 2 is the same chase setup from enemies[1], with the white ball as
						// target instead of the black one.
						Rigidbody2D tempBot = Instantiate (enemies [1].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<chase> ().target = whiteBall.gameObject;
						tempBot.GetComponent<chase> ().black = blackBall.gameObject;
						tempBot.GetComponent<chase> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.testingModeEnemies [z] == 3) {
						// Codes 3 and 4 both clone enemies[3] with a SideMove component. Code 3
						// keeps the prefab's horizontal setting, and code 4 differs only by
						// setting horizontal to false.
						Rigidbody2D tempBot = Instantiate (enemies [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<SideMove> ().black = blackBall.gameObject;
						tempBot.GetComponent<SideMove> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.testingModeEnemies [z] == 4) {
						Rigidbody2D tempBot = Instantiate (enemies [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<SideMove> ().horizontal = false;
						tempBot.GetComponent<SideMove> ().black = blackBall.gameObject;
						tempBot.GetComponent<SideMove> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.testingModeEnemies [z] == 5) {
						// Codes 5 and 6 clone enemies[4] and enemies[5], which carry a
						// playerController rather than an enemy script. Each clone is registered
						// with the MovementController when it is spawned, so a level with several
						// such cells adds each clone separately.
						Rigidbody2D controllableBotWhite = Instantiate (enemies [4].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						controllableBotWhite.GetComponent<playerController> ().black = blackBall.gameObject;
						controllableBotWhite.GetComponent<playerController> ().white = whiteBall.gameObject;
						controller.GetComponent<MovementController>().AddBot(controllableBotWhite.gameObject);
					} else if (PersistanceControl.control.testingModeEnemies [z] == 6) {
						Rigidbody2D controllableBotBlack = Instantiate (enemies [5].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						// inverse is set only for the code 6 bot; the code 5 bot keeps the
						// prefab's value.
						controllableBotBlack.GetComponent<playerController> ().inverse = true;
						controllableBotBlack.GetComponent<playerController> ().black = blackBall.gameObject;
						controllableBotBlack.GetComponent<playerController> ().white = whiteBall.gameObject;
						controller.GetComponent<MovementController>().AddBot(controllableBotBlack.gameObject);
					} else if (PersistanceControl.control.testingModeEnemies [z] == 7) {
						// Code 7 clones enemies[6] and gives its RandomMovement both balls; no
						// other field is set.
						Rigidbody2D tempBot = Instantiate (enemies [6].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<RandomMovement> ().black = blackBall.gameObject;
						tempBot.GetComponent<RandomMovement> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.testingModeEnemies [z] == 8) {			
					// Codes 8 to 13 all clone enemies[2] with a Circling component and differ only
					// in the fields set afterwards. Code 8 keeps the prefab defaults for
					// mPosition, mRadius and clockWise.
					Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
				} else if (PersistanceControl.control.testingModeEnemies [z] == 9) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						// Code 9 changes only mPosition, to 3, and keeps the prefab's radius and
						// direction.
						tempBot.GetComponent<Circling> ().mPosition = 3;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
				} else if (PersistanceControl.control.testingModeEnemies [z] == 10) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						// Codes 10 and 11 set clockWise to false and use mPosition 1.5 and 4.5
						// respectively, keeping the prefab radius.
						tempBot.GetComponent<Circling> ().mPosition = 1.5f;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
				}else if (PersistanceControl.control.testingModeEnemies [z] == 11) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().mPosition = 4.5f;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
				}else if (PersistanceControl.control.testingModeEnemies [z] == 12) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						// Codes 12 and 13 change mRadius to 1.5 instead of the position. Code 13
						// also sets mPosition 3, and both set clockWise to false.
						tempBot.GetComponent<Circling> ().mRadius = 1.5f;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
				}else if (PersistanceControl.control.testingModeEnemies [z] == 13) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().mRadius = 1.5f;
						tempBot.GetComponent<Circling> ().mPosition = 3;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
				}

				}  else if (PersistanceControl.control.inCustomLevelsMode == true) {
				// Custom mode checks for an empty cell before it computes the position. The codes
				// below map to the same prefabs and settings as in testing mode, read from row
				// currentCustom of savedEnemyJag.
				if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] != 0) {
					// Example for the last cell: z = 24 gives vertPos 5 and horizPos 4, so x =
					// -2.4 + 4 * 1.2 = 2.4 and y = 2.4 - 5 * 1.2 + 1.2 = -2.4, the bottom-right
					// cell.
					vertPos = (z / 5 + 1);
					horizPos = (z % 5);
					if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 1) {
						Debug.Log ("BLACK BOT HERE");
						// Trace line logged once for every code 1 cell; it has no effect on the
						// spawn.
						Rigidbody2D tempBot = Instantiate (enemies [0].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<chase> ().target = blackBall.gameObject;
						tempBot.GetComponent<chase> ().black = blackBall.gameObject;
						tempBot.GetComponent<chase> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 2) {
						Rigidbody2D tempBot = Instantiate (enemies [1].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<chase> ().target = whiteBall.gameObject;
						tempBot.GetComponent<chase> ().black = blackBall.gameObject;
						tempBot.GetComponent<chase> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 3) {
						Rigidbody2D tempBot = Instantiate (enemies [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<SideMove> ().black = blackBall.gameObject;
						tempBot.GetComponent<SideMove> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 4) {
						Rigidbody2D tempBot = Instantiate (enemies [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<SideMove> ().horizontal = false;
						tempBot.GetComponent<SideMove> ().black = blackBall.gameObject;
						tempBot.GetComponent<SideMove> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 5) {
						// The white controllable bot in a custom level is set up as in testing
						// mode; only the row it is read from differs.
						Rigidbody2D controllableBotWhite = Instantiate (enemies [4].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						controllableBotWhite.GetComponent<playerController> ().black = blackBall.gameObject;
						controllableBotWhite.GetComponent<playerController> ().white = whiteBall.gameObject;

						// A controllable bot is handed to the MovementController through AddBot
						// after its ball references are set.
						controller.GetComponent<MovementController>().AddBot(controllableBotWhite.gameObject);
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 6) {
						// inverse is again set before registration, so the bot is already
						// configured when the MovementController receives it.
						Rigidbody2D controllableBotBlack = Instantiate (enemies [5].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						controllableBotBlack.GetComponent<playerController> ().inverse = true;
						controllableBotBlack.GetComponent<playerController> ().black = blackBall.gameObject;
						controllableBotBlack.GetComponent<playerController> ().white = whiteBall.gameObject;

						controller.GetComponent<MovementController>().AddBot(controllableBotBlack.gameObject);
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 7) {
						Rigidbody2D tempBot = Instantiate (enemies [6].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<RandomMovement> ().black = blackBall.gameObject;
						tempBot.GetComponent<RandomMovement> ().white = whiteBall.gameObject;
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 8) {
						// The Circling variants for codes 8 to 13 set the same fields as in
						// testing mode; a new variant has to be added to all three mode branches
						// to work in every mode.
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 9) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().mPosition = 3;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
					} else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 10) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().mPosition = 1.5f;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
					}else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 11) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().mPosition = 4.5f;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
					}else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 12) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().mRadius = 1.5f;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
					}else if (PersistanceControl.control.savedEnemyJag [PersistanceControl.control.currentCustom] [z] == 13) {
						Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempBot.GetComponent<Circling> ().mRadius = 1.5f;
						tempBot.GetComponent<Circling> ().mPosition = 3;
						tempBot.GetComponent<Circling> ().clockWise = false;
						tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
						tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
					}
				}
			}  else {
					// Built-in levels use the same enemy codes, read from row currentLevel of
					// enemyJag. A non-zero code outside 1 to 13 has its position computed and then
					// spawns nothing.
					if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] != 0) {
						// Example for the first cell: z = 0 gives vertPos 1 and horizPos 0, so x =
						// -2.4 and y = 2.4 - 1.2 + 1.2 = 2.4, the top-left cell next to the white
						// ball's start.
						vertPos = (z / 5 + 1);
						horizPos = (z % 5);
						if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 1) {
							Debug.Log ("BLACK BOT HERE");
							Rigidbody2D tempBot = Instantiate (enemies [0].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<chase> ().target = blackBall.gameObject;
							tempBot.GetComponent<chase> ().black = blackBall.gameObject;
							tempBot.GetComponent<chase> ().white = whiteBall.gameObject;
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 2) {
							Rigidbody2D tempBot = Instantiate (enemies [1].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<chase> ().target = whiteBall.gameObject;
							tempBot.GetComponent<chase> ().black = blackBall.gameObject;
							tempBot.GetComponent<chase> ().white = whiteBall.gameObject;
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 3) {
							Rigidbody2D tempBot = Instantiate (enemies [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<SideMove> ().black = blackBall.gameObject;
							tempBot.GetComponent<SideMove> ().white = whiteBall.gameObject;
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 4) {
							Rigidbody2D tempBot = Instantiate (enemies [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<SideMove> ().horizontal = false;
							tempBot.GetComponent<SideMove> ().black = blackBall.gameObject;
							tempBot.GetComponent<SideMove> ().white = whiteBall.gameObject;
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 5) {
							// Controllable bots in built-in levels go through the same AddBot
							// registration as in the other two modes.
							Rigidbody2D controllableBotWhite = Instantiate (enemies [4].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							controllableBotWhite.GetComponent<playerController> ().black = blackBall.gameObject;
							controllableBotWhite.GetComponent<playerController> ().white = whiteBall.gameObject;

							controller.GetComponent<MovementController>().AddBot(controllableBotWhite.gameObject);
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 6) {
							Rigidbody2D controllableBotBlack = Instantiate (enemies [5].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							controllableBotBlack.GetComponent<playerController> ().inverse = true;
							controllableBotBlack.GetComponent<playerController> ().black = blackBall.gameObject;
							controllableBotBlack.GetComponent<playerController> ().white = whiteBall.gameObject;

							controller.GetComponent<MovementController>().AddBot(controllableBotBlack.gameObject);
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 7) {
							// Code 7 in built-in levels, from enemies[6] with both balls set, as
							// in the other modes.
							Rigidbody2D tempBot = Instantiate (enemies [6].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<RandomMovement> ().black = blackBall.gameObject;
							tempBot.GetComponent<RandomMovement> ().white = whiteBall.gameObject;
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 8) {
							// Circling enemies here mirror the custom and testing tables code for
							// code, from the default code 8 up to code 13.
							Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
							tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 9) {
							Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<Circling> ().mPosition = 3;
							tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
							tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
						} else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 10) {
							Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<Circling> ().mPosition = 1.5f;
							tempBot.GetComponent<Circling> ().clockWise = false;
							tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
							tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
						}else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 11) {
							Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<Circling> ().mPosition = 4.5f;
							tempBot.GetComponent<Circling> ().clockWise = false;
							tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
							tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
						}else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 12) {
							Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<Circling> ().mRadius = 1.5f;
							tempBot.GetComponent<Circling> ().clockWise = false;
							tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
							tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
						}else if (PersistanceControl.control.enemyJag [PersistanceControl.control.currentLevel] [z] == 13) {
							Rigidbody2D tempBot = Instantiate (enemies [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
							tempBot.GetComponent<Circling> ().mRadius = 1.5f;
							tempBot.GetComponent<Circling> ().mPosition = 3;
							tempBot.GetComponent<Circling> ().clockWise = false;
							tempBot.GetComponent<Circling> ().black = blackBall.gameObject;
							tempBot.GetComponent<Circling> ().white = whiteBall.gameObject; 
						}
					}
				}
			}

			// Item codes per cell work as follows. Codes 1 and 4 place things[0] and things[3]
			// with no wiring. Codes 2 and 3 are boxes from things[2] and things[1], tied to the
			// white and the black ball. Code 5 is the red button and code 8 the blue button. Codes
			// 6 and 7 are red doors, and codes 9 and 10 are blue doors. Odd codes 11 to 19 are
			// teleport entrances and even codes 12 to 20 are their exits. Codes 21 to 32 are pairs 5
			// to 10 in the same way. Zero and unknown codes place nothing. things
			// needs at least 32 entries, and the code-to-index mapping is not in order.
			for (int q = 0; q < 25; q++) {
				// The item pass uses the same cell-to-position formula as the enemy pass, so an
				// item and an enemy coded for the same cell spawn at the same point.
				int horizPos, vertPos;
				if (PersistanceControl.control.inTestingMode == true) {
					// In the item pass the position is computed for every cell in all three modes,
					// including cells whose code is 0.
					vertPos = (q / 5 + 1);
					horizPos = (q % 5);
				// Codes 1 and 4 only place the prefab. The clone is not kept in any field, so
				// nothing later in this method can refer to it.
				if (PersistanceControl.control.testingModeThings [q] == 1) {
						Instantiate (things [0].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity);
				} else if (PersistanceControl.control.testingModeThings [q] == 2) {
						// The box from things[2] gets the white ball as ballThatsDestroys. The
						// code 3 box below, from things[1], gets the black ball, so the prefab
						// indices run opposite to the codes.
						Rigidbody2D tempItem = Instantiate (things [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxDestroy> ().ballThatsDestroys = whiteBall.gameObject;
					

				} else if (PersistanceControl.control.testingModeThings [q] == 3) {
						Rigidbody2D tempItem = Instantiate (things [1].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxDestroy> ().ballThatsDestroys = blackBall.gameObject;

				} else if (PersistanceControl.control.testingModeThings [q] == 4) {
						Instantiate (things [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity);
				} else if (PersistanceControl.control.testingModeThings [q] == 5) {
						// Code 5 stores the clone as redButton and gives it both balls. Its door
						// fields are filled only after the scan, by the red linking loop.
						Rigidbody2D tempItem = Instantiate (things [15].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						redButton = tempItem.gameObject;
						redButton.GetComponent<OpenCloseDoors> ().white = whiteBall.gameObject;
						redButton.GetComponent<OpenCloseDoors> ().black = blackBall.gameObject;
				}  else if (PersistanceControl.control.testingModeThings [q] == 6) {
						// Codes 6 and 7 both become red doors, from things[13] and things[14]. The
						// clone's collider and sprite renderer are enabled whatever their state in
						// the prefab, so the door is drawn and collides. The if-else chain stores
						// it in the first null slot. Example: three red doors met in grid order
						// land in slots 0, 1 and 2. If all 13 slots are full, the door still
						// appears but is stored nowhere.
						Rigidbody2D tempItem = Instantiate (things [13].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (redDoors [0] == null) {
							redDoors [0] = tempItem.gameObject;
						} else if (redDoors [1] == null) {
							redDoors [1] = tempItem.gameObject;
						} else if (redDoors [2] == null) {
							redDoors [2] = tempItem.gameObject;
						} else if (redDoors [3] == null) {
							redDoors [3] = tempItem.gameObject;
						} else if (redDoors [4] == null) {
							redDoors [4] = tempItem.gameObject;
						} else if (redDoors [5] == null) {
							redDoors [5] = tempItem.gameObject;
						} else if (redDoors [6] == null) {
							redDoors [6] = tempItem.gameObject;
						} else if (redDoors [7] == null) {
							redDoors [7] = tempItem.gameObject;
						} else if (redDoors [8] == null) {
							redDoors [8] = tempItem.gameObject;
						} else if (redDoors [9] == null) {
							redDoors [9] = tempItem.gameObject;
						} else if (redDoors [10] == null) {
							redDoors [10] = tempItem.gameObject;
						} else if (redDoors [11] == null) {
							redDoors [11] = tempItem.gameObject;
						} else if (redDoors [12] == null) {
							redDoors [12] = tempItem.gameObject;
						}
					
				} else if (PersistanceControl.control.testingModeThings [q] == 7) {
						// A code 7 door shares the redDoors slots with code 6 doors, so the two
						// kinds mix in scan order. Example: a code 7 door at cell 3 followed by a
						// code 6 door at cell 10 take slots 0 and 1.
						Rigidbody2D tempItem = Instantiate (things [14].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (redDoors [0] == null) {
							redDoors [0] = tempItem.gameObject;
						} else if (redDoors [1] == null) {
							redDoors [1] = tempItem.gameObject;
						} else if (redDoors [2] == null) {
							redDoors [2] = tempItem.gameObject;
						} else if (redDoors [3] == null) {
							redDoors [3] = tempItem.gameObject;
						} else if (redDoors [4] == null) {
							redDoors [4] = tempItem.gameObject;
						} else if (redDoors [5] == null) {
							redDoors [5] = tempItem.gameObject;
						} else if (redDoors [6] == null) {
							redDoors [6] = tempItem.gameObject;
						} else if (redDoors [7] == null) {
							redDoors [7] = tempItem.gameObject;
						} else if (redDoors [8] == null) {
							redDoors [8] = tempItem.gameObject;
						} else if (redDoors [9] == null) {
							redDoors [9] = tempItem.gameObject;
						} else if (redDoors [10] == null) {
							redDoors [10] = tempItem.gameObject;
						} else if (redDoors [11] == null) {
							redDoors [11] = tempItem.gameObject;
						} else if (redDoors [12] == null) {
							redDoors [12] = tempItem.gameObject;
						}
				} else if (PersistanceControl.control.testingModeThings [q] == 8) {
						// Code 8 is the blue button. Here both balls are set before the clone is
						// stored, the reverse of the order used for code 5, with the same result.
						Rigidbody2D tempItem = Instantiate (things [12].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<OpenCloseDoors> ().white = whiteBall.gameObject;
						tempItem.GetComponent<OpenCloseDoors> ().black = blackBall.gameObject;
						blueButton = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 9) {
						// Codes 9 and 10 are blue doors from things[10] and things[11]. They are
						// enabled and slotted just as red doors are, but into blueDoors.
						Rigidbody2D tempItem = Instantiate (things [10].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (blueDoors [0] == null) {
							blueDoors [0] = tempItem.gameObject;
						} else if (blueDoors [1] == null) {
							blueDoors [1] = tempItem.gameObject;
						} else if (blueDoors [2] == null) {
							blueDoors [2] = tempItem.gameObject;
						} else if (blueDoors [3] == null) {
							blueDoors [3] = tempItem.gameObject;
						} else if (blueDoors [4] == null) {
							blueDoors [4] = tempItem.gameObject;
						} else if (blueDoors [5] == null) {
							blueDoors [5] = tempItem.gameObject;
						} else if (blueDoors [6] == null) {
							blueDoors [6] = tempItem.gameObject;
						} else if (blueDoors [7] == null) {
							blueDoors [7] = tempItem.gameObject;
						} else if (blueDoors [8] == null) {
							blueDoors [8] = tempItem.gameObject;
						} else if (blueDoors [9] == null) {
							blueDoors [9] = tempItem.gameObject;
						} else if (blueDoors [10] == null) {
							blueDoors [10] = tempItem.gameObject;
						} else if (blueDoors [11] == null) {
							blueDoors [11] = tempItem.gameObject;
						} else if (blueDoors [12] == null) {
							blueDoors [12] = tempItem.gameObject;
						}
					
				} else if (PersistanceControl.control.testingModeThings [q] == 10) {
						Rigidbody2D tempItem = Instantiate (things [11].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (blueDoors [0] == null) {
							blueDoors [0] = tempItem.gameObject;
						} else if (blueDoors [1] == null) {
							blueDoors [1] = tempItem.gameObject;
						} else if (blueDoors [2] == null) {
							blueDoors [2] = tempItem.gameObject;
						} else if (blueDoors [3] == null) {
							blueDoors [3] = tempItem.gameObject;
						} else if (blueDoors [4] == null) {
							blueDoors [4] = tempItem.gameObject;
						} else if (blueDoors [5] == null) {
							blueDoors [5] = tempItem.gameObject;
						} else if (blueDoors [6] == null) {
							blueDoors [6] = tempItem.gameObject;
						} else if (blueDoors [7] == null) {
							blueDoors [7] = tempItem.gameObject;
						} else if (blueDoors [8] == null) {
							blueDoors [8] = tempItem.gameObject;
						} else if (blueDoors [9] == null) {
							blueDoors [9] = tempItem.gameObject;
						} else if (blueDoors [10] == null) {
							blueDoors [10] = tempItem.gameObject;
						} else if (blueDoors [11] == null) {
							blueDoors [11] = tempItem.gameObject;
						} else if (blueDoors [12] == null) {
							blueDoors [12] = tempItem.gameObject;
						}
				} else if (PersistanceControl.control.testingModeThings [q] == 11) {
						// An entrance code gives the Teleport both balls and stores the clone by
						// pair number. Pair 0 uses things[4] for the entrance and things[7] for
						// the exit, pair 1 things[5] and things[8], and pair 2 things[6] and
						// things[9].
						Rigidbody2D tempItem = Instantiate (things [4].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[0] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 12) {
						// An exit is stored but given no settings. It matters only once the
						// linking loop copies it into the matching entrance's teleportDestination.
						Rigidbody2D tempItem = Instantiate (things [7].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[0] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 13) {
						Rigidbody2D tempItem = Instantiate (things [5].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[1] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 14) {
						Rigidbody2D tempItem = Instantiate (things [8].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[1] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 15) {
						Rigidbody2D tempItem = Instantiate (things [6].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[2] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 16) {
						Rigidbody2D tempItem = Instantiate (things [9].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[2] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 17) {
						// From pair 3 on, the prefab index is the code minus one: code 17 uses
						// things[16] and code 18 uses things[17].
						Rigidbody2D tempItem = Instantiate (things [16].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[3] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 18) {
						Rigidbody2D tempItem = Instantiate (things [17].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[3] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 19) {
						Rigidbody2D tempItem = Instantiate (things [18].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[4] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 20) {
						Rigidbody2D tempItem = Instantiate (things [19].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[4] = tempItem.gameObject;
				} else if (PersistanceControl.control.testingModeThings [q] == 21) {
						Rigidbody2D tempItem = Instantiate (things [20].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						// Pairs 5 to 10 follow the same pattern: codes 21/22 to 31/32 fill
						// teleports and teleportsOut at indices 5 to 10.
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[5] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 22) {
						Rigidbody2D tempItem = Instantiate (things [21].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[5] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 23) {
						Rigidbody2D tempItem = Instantiate (things [22].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[6] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 24) {
						Rigidbody2D tempItem = Instantiate (things [23].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[6] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 25) {
						Rigidbody2D tempItem = Instantiate (things [24].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[7] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 26) {
						Rigidbody2D tempItem = Instantiate (things [25].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[7] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 27) {
						Rigidbody2D tempItem = Instantiate (things [26].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[8] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 28) {
						Rigidbody2D tempItem = Instantiate (things [27].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[8] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 29) {
						Rigidbody2D tempItem = Instantiate (things [28].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[9] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 30) {
						Rigidbody2D tempItem = Instantiate (things [29].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[9] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 31) {
						Rigidbody2D tempItem = Instantiate (things [30].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[10] = tempItem.gameObject;
				}else if (PersistanceControl.control.testingModeThings [q] == 32) {
						Rigidbody2D tempItem = Instantiate (things [31].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						teleportsOut[10] = tempItem.gameObject;
				}
			} else if (PersistanceControl.control.inCustomLevelsMode == true) {
				// Custom levels repeat the testing-mode item table with the same prefabs and the
				// same slots, reading row currentCustom of savedItemsJag; that row needs at least
				// 25 entries.
				vertPos = (q / 5 + 1);
				horizPos = (q % 5);
				// Example: q = 12 is row 2, column 2, giving x = -2.4 + 2 * 1.2 = 0 and y = 2.4 -
				// 3 * 1.2 + 1.2 = 0, the centre of the board.
				if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 1) {
					Instantiate (things [0].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity);
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 2) {
					Rigidbody2D tempItem = Instantiate (things [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxDestroy> ().ballThatsDestroys = whiteBall.gameObject;


				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 3) {
					Rigidbody2D tempItem = Instantiate (things [1].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxDestroy> ().ballThatsDestroys = blackBall.gameObject;

				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 4) {
					Instantiate (things [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity);
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 5) {
					// A custom level with two code 5 cells keeps only the later one, in grid
					// order, as redButton.
					Rigidbody2D tempItem = Instantiate (things [15].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					redButton = tempItem.gameObject;
					redButton.GetComponent<OpenCloseDoors> ().white = whiteBall.gameObject;
					redButton.GetComponent<OpenCloseDoors> ().black = blackBall.gameObject;
				}  else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 6) {
					// Red doors in custom levels fill the same shared slots. Example: the fourth
					// red door found lands in slot 3 and later becomes door4 of the red button.
					Rigidbody2D tempItem = Instantiate (things [13].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxCollider2D> ().enabled = true;
					tempItem.GetComponent<SpriteRenderer> ().enabled = true;
					if (redDoors [0] == null) {
						redDoors [0] = tempItem.gameObject;
					} else if (redDoors [1] == null) {
						redDoors [1] = tempItem.gameObject;
					} else if (redDoors [2] == null) {
						redDoors [2] = tempItem.gameObject;
					} else if (redDoors [3] == null) {
						redDoors [3] = tempItem.gameObject;
					} else if (redDoors [4] == null) {
						redDoors [4] = tempItem.gameObject;
					} else if (redDoors [5] == null) {
						redDoors [5] = tempItem.gameObject;
					} else if (redDoors [6] == null) {
						redDoors [6] = tempItem.gameObject;
					} else if (redDoors [7] == null) {
						redDoors [7] = tempItem.gameObject;
					} else if (redDoors [8] == null) {
						redDoors [8] = tempItem.gameObject;
					} else if (redDoors [9] == null) {
						redDoors [9] = tempItem.gameObject;
					} else if (redDoors [10] == null) {
						redDoors [10] = tempItem.gameObject;
					} else if (redDoors [11] == null) {
						redDoors [11] = tempItem.gameObject;
					} else if (redDoors [12] == null) {
						redDoors [12] = tempItem.gameObject;
					}

				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 7) {
					Rigidbody2D tempItem = Instantiate (things [14].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxCollider2D> ().enabled = true;
					tempItem.GetComponent<SpriteRenderer> ().enabled = true;
					if (redDoors [0] == null) {
						redDoors [0] = tempItem.gameObject;
					} else if (redDoors [1] == null) {
						redDoors [1] = tempItem.gameObject;
					} else if (redDoors [2] == null) {
						redDoors [2] = tempItem.gameObject;
					} else if (redDoors [3] == null) {
						redDoors [3] = tempItem.gameObject;
					} else if (redDoors [4] == null) {
						redDoors [4] = tempItem.gameObject;
					} else if (redDoors [5] == null) {
						redDoors [5] = tempItem.gameObject;
					} else if (redDoors [6] == null) {
						redDoors [6] = tempItem.gameObject;
					} else if (redDoors [7] == null) {
						redDoors [7] = tempItem.gameObject;
					} else if (redDoors [8] == null) {
						redDoors [8] = tempItem.gameObject;
					} else if (redDoors [9] == null) {
						redDoors [9] = tempItem.gameObject;
					} else if (redDoors [10] == null) {
						redDoors [10] = tempItem.gameObject;
					} else if (redDoors [11] == null) {
						redDoors [11] = tempItem.gameObject;
					} else if (redDoors [12] == null) {
						redDoors [12] = tempItem.gameObject;
					}
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 8) {
					// The blue button found last in grid order is the one that later receives the
					// blue doors.
					Rigidbody2D tempItem = Instantiate (things [12].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<OpenCloseDoors> ().white = whiteBall.gameObject;
					tempItem.GetComponent<OpenCloseDoors> ().black = blackBall.gameObject;
					blueButton = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 9) {
					// Blue doors are enabled on the clone and slotted from index 0 upward, as in
					// testing mode.
					Rigidbody2D tempItem = Instantiate (things [10].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxCollider2D> ().enabled = true;
					tempItem.GetComponent<SpriteRenderer> ().enabled = true;
					if (blueDoors [0] == null) {
						blueDoors [0] = tempItem.gameObject;
					} else if (blueDoors [1] == null) {
						blueDoors [1] = tempItem.gameObject;
					} else if (blueDoors [2] == null) {
						blueDoors [2] = tempItem.gameObject;
					} else if (blueDoors [3] == null) {
						blueDoors [3] = tempItem.gameObject;
					} else if (blueDoors [4] == null) {
						blueDoors [4] = tempItem.gameObject;
					} else if (blueDoors [5] == null) {
						blueDoors [5] = tempItem.gameObject;
					} else if (blueDoors [6] == null) {
						blueDoors [6] = tempItem.gameObject;
					} else if (blueDoors [7] == null) {
						blueDoors [7] = tempItem.gameObject;
					} else if (blueDoors [8] == null) {
						blueDoors [8] = tempItem.gameObject;
					} else if (blueDoors [9] == null) {
						blueDoors [9] = tempItem.gameObject;
					} else if (blueDoors [10] == null) {
						blueDoors [10] = tempItem.gameObject;
					} else if (blueDoors [11] == null) {
						blueDoors [11] = tempItem.gameObject;
					} else if (blueDoors [12] == null) {
						blueDoors [12] = tempItem.gameObject;
					}

				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 10) {
					Rigidbody2D tempItem = Instantiate (things [11].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxCollider2D> ().enabled = true;
					tempItem.GetComponent<SpriteRenderer> ().enabled = true;
					if (blueDoors [0] == null) {
						blueDoors [0] = tempItem.gameObject;
					} else if (blueDoors [1] == null) {
						blueDoors [1] = tempItem.gameObject;
					} else if (blueDoors [2] == null) {
						blueDoors [2] = tempItem.gameObject;
					} else if (blueDoors [3] == null) {
						blueDoors [3] = tempItem.gameObject;
					} else if (blueDoors [4] == null) {
						blueDoors [4] = tempItem.gameObject;
					} else if (blueDoors [5] == null) {
						blueDoors [5] = tempItem.gameObject;
					} else if (blueDoors [6] == null) {
						blueDoors [6] = tempItem.gameObject;
					} else if (blueDoors [7] == null) {
						blueDoors [7] = tempItem.gameObject;
					} else if (blueDoors [8] == null) {
						blueDoors [8] = tempItem.gameObject;
					} else if (blueDoors [9] == null) {
						blueDoors [9] = tempItem.gameObject;
					} else if (blueDoors [10] == null) {
						blueDoors [10] = tempItem.gameObject;
					} else if (blueDoors [11] == null) {
						blueDoors [11] = tempItem.gameObject;
					} else if (blueDoors [12] == null) {
						blueDoors [12] = tempItem.gameObject;
					}
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 11) {
					// Entrance and exit codes in a custom level may appear in any cell order,
					// because linking waits until the scan ends.
					Rigidbody2D tempItem = Instantiate (things [4].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[0] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 12) {
					Rigidbody2D tempItem = Instantiate (things [7].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[0] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 13) {
					Rigidbody2D tempItem = Instantiate (things [5].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[1] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 14) {
					Rigidbody2D tempItem = Instantiate (things [8].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[1] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 15) {
					Rigidbody2D tempItem = Instantiate (things [6].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[2] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 16) {
					Rigidbody2D tempItem = Instantiate (things [9].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[2] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 17) {
					// Pairs 3 and 4 use things[16] to things[19] in code order, so the prefab
					// index is the code minus one.
					Rigidbody2D tempItem = Instantiate (things [16].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[3] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 18) {
					Rigidbody2D tempItem = Instantiate (things [17].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[3] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 19) {
					Rigidbody2D tempItem = Instantiate (things [18].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[4] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 20) {
					Rigidbody2D tempItem = Instantiate (things [19].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[4] = tempItem.gameObject;
				} else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 21) {
					// Pairs 5 to 10 continue the code-minus-one rule up to code 32 and things[31].
					Rigidbody2D tempItem = Instantiate (things [20].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[5] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 22) {
					Rigidbody2D tempItem = Instantiate (things [21].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[5] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 23) {
					Rigidbody2D tempItem = Instantiate (things [22].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[6] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 24) {
					Rigidbody2D tempItem = Instantiate (things [23].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[6] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 25) {
					Rigidbody2D tempItem = Instantiate (things [24].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[7] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 26) {
					Rigidbody2D tempItem = Instantiate (things [25].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[7] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 27) {
					Rigidbody2D tempItem = Instantiate (things [26].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[8] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 28) {
					Rigidbody2D tempItem = Instantiate (things [27].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[8] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 29) {
					Rigidbody2D tempItem = Instantiate (things [28].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[9] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 30) {
					Rigidbody2D tempItem = Instantiate (things [29].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[9] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 31) {
					Rigidbody2D tempItem = Instantiate (things [30].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[10] = tempItem.gameObject;
				}else if (PersistanceControl.control.savedItemsJag [PersistanceControl.control.currentCustom] [q] == 32) {
					Rigidbody2D tempItem = Instantiate (things [31].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[10] = tempItem.gameObject;
				}
			} else {
				// Built-in levels repeat the same item table, reading row currentLevel of
				// itemsJag.
				vertPos = (q / 5 + 1);
				horizPos = (q % 5);
			if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 1) {
				// Code 1 in a built-in level places things[0] and keeps no reference to it, as in
				// the other modes.
				Instantiate (things [0].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity);
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 2) {
					// The box wiring matches the other modes: code 2's box is tied to the white
					// ball and code 3's box to the black ball.
					Rigidbody2D tempItem = Instantiate (things [2].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxDestroy> ().ballThatsDestroys = whiteBall.gameObject;


			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 3) {
					Rigidbody2D tempItem = Instantiate (things [1].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<BoxDestroy> ().ballThatsDestroys = blackBall.gameObject;

			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 4) {
					Instantiate (things [3].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity);
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 5) {
					// The red button clone gets both balls at once; its doors are assigned after
					// all 25 cells are read.
					Rigidbody2D tempItem = Instantiate (things [15].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						redButton = tempItem.gameObject;
						redButton.GetComponent<OpenCloseDoors> ().white = whiteBall.gameObject;
						redButton.GetComponent<OpenCloseDoors> ().black = blackBall.gameObject;
			}  else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 6) {
					// Built-in red doors use the same first-free-slot search, so their slot
					// numbers depend only on grid order and not on whether the code is 6 or 7.
					Rigidbody2D tempItem = Instantiate (things [13].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (redDoors [0] == null) {
							redDoors [0] = tempItem.gameObject;
						} else if (redDoors [1] == null) {
							redDoors [1] = tempItem.gameObject;
						} else if (redDoors [2] == null) {
							redDoors [2] = tempItem.gameObject;
						} else if (redDoors [3] == null) {
							redDoors [3] = tempItem.gameObject;
						} else if (redDoors [4] == null) {
							redDoors [4] = tempItem.gameObject;
						} else if (redDoors [5] == null) {
							redDoors [5] = tempItem.gameObject;
						} else if (redDoors [6] == null) {
							redDoors [6] = tempItem.gameObject;
						} else if (redDoors [7] == null) {
							redDoors [7] = tempItem.gameObject;
						} else if (redDoors [8] == null) {
							redDoors [8] = tempItem.gameObject;
						} else if (redDoors [9] == null) {
							redDoors [9] = tempItem.gameObject;
						} else if (redDoors [10] == null) {
							redDoors [10] = tempItem.gameObject;
						} else if (redDoors [11] == null) {
							redDoors [11] = tempItem.gameObject;
						} else if (redDoors [12] == null) {
							redDoors [12] = tempItem.gameObject;
						}

			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 7) {
					Rigidbody2D tempItem = Instantiate (things [14].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (redDoors [0] == null) {
							redDoors [0] = tempItem.gameObject;
						} else if (redDoors [1] == null) {
							redDoors [1] = tempItem.gameObject;
						} else if (redDoors [2] == null) {
							redDoors [2] = tempItem.gameObject;
						} else if (redDoors [3] == null) {
							redDoors [3] = tempItem.gameObject;
						} else if (redDoors [4] == null) {
							redDoors [4] = tempItem.gameObject;
						} else if (redDoors [5] == null) {
							redDoors [5] = tempItem.gameObject;
						} else if (redDoors [6] == null) {
							redDoors [6] = tempItem.gameObject;
						} else if (redDoors [7] == null) {
							redDoors [7] = tempItem.gameObject;
						} else if (redDoors [8] == null) {
							redDoors [8] = tempItem.gameObject;
						} else if (redDoors [9] == null) {
							redDoors [9] = tempItem.gameObject;
						} else if (redDoors [10] == null) {
							redDoors [10] = tempItem.gameObject;
						} else if (redDoors [11] == null) {
							redDoors [11] = tempItem.gameObject;
						} else if (redDoors [12] == null) {
							redDoors [12] = tempItem.gameObject;
						}
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 8) {
					// Blue button for built-in levels, stored as blueButton for the blue linking
					// loop.
					Rigidbody2D tempItem = Instantiate (things [12].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<OpenCloseDoors> ().white = whiteBall.gameObject;
						tempItem.GetComponent<OpenCloseDoors> ().black = blackBall.gameObject;
						blueButton = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 9) {
					// Blue doors from codes 9 and 10 share blueDoors in grid order, just as red
					// doors share redDoors.
					Rigidbody2D tempItem = Instantiate (things [10].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (blueDoors [0] == null) {
							blueDoors [0] = tempItem.gameObject;
						} else if (blueDoors [1] == null) {
							blueDoors [1] = tempItem.gameObject;
						} else if (blueDoors [2] == null) {
							blueDoors [2] = tempItem.gameObject;
						} else if (blueDoors [3] == null) {
							blueDoors [3] = tempItem.gameObject;
						} else if (blueDoors [4] == null) {
							blueDoors [4] = tempItem.gameObject;
						} else if (blueDoors [5] == null) {
							blueDoors [5] = tempItem.gameObject;
						} else if (blueDoors [6] == null) {
							blueDoors [6] = tempItem.gameObject;
						} else if (blueDoors [7] == null) {
							blueDoors [7] = tempItem.gameObject;
						} else if (blueDoors [8] == null) {
							blueDoors [8] = tempItem.gameObject;
						} else if (blueDoors [9] == null) {
							blueDoors [9] = tempItem.gameObject;
						} else if (blueDoors [10] == null) {
							blueDoors [10] = tempItem.gameObject;
						} else if (blueDoors [11] == null) {
							blueDoors [11] = tempItem.gameObject;
						} else if (blueDoors [12] == null) {
							blueDoors [12] = tempItem.gameObject;
						}

			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 10) {
					Rigidbody2D tempItem = Instantiate (things [11].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<BoxCollider2D> ().enabled = true;
						tempItem.GetComponent<SpriteRenderer> ().enabled = true;
						if (blueDoors [0] == null) {
							blueDoors [0] = tempItem.gameObject;
						} else if (blueDoors [1] == null) {
							blueDoors [1] = tempItem.gameObject;
						} else if (blueDoors [2] == null) {
							blueDoors [2] = tempItem.gameObject;
						} else if (blueDoors [3] == null) {
							blueDoors [3] = tempItem.gameObject;
						} else if (blueDoors [4] == null) {
							blueDoors [4] = tempItem.gameObject;
						} else if (blueDoors [5] == null) {
							blueDoors [5] = tempItem.gameObject;
						} else if (blueDoors [6] == null) {
							blueDoors [6] = tempItem.gameObject;
						} else if (blueDoors [7] == null) {
							blueDoors [7] = tempItem.gameObject;
						} else if (blueDoors [8] == null) {
							blueDoors [8] = tempItem.gameObject;
						} else if (blueDoors [9] == null) {
							blueDoors [9] = tempItem.gameObject;
						} else if (blueDoors [10] == null) {
							blueDoors [10] = tempItem.gameObject;
						} else if (blueDoors [11] == null) {
							blueDoors [11] = tempItem.gameObject;
						} else if (blueDoors [12] == null) {
							blueDoors [12] = tempItem.gameObject;
						}
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 11) {
						// Entrance of pair 0; its destination is still unset at this point and is
						// filled by the linking loop.
						Rigidbody2D tempItem = Instantiate (things [4].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[0] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 12) {
					// Exit of pair 0, stored in teleportsOut[0] for the linking loop.
					Rigidbody2D tempItem = Instantiate (things [7].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[0] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 13) {
					Rigidbody2D tempItem = Instantiate (things [5].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[1] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 14) {
					Rigidbody2D tempItem = Instantiate (things [8].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[1] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 15) {
					Rigidbody2D tempItem = Instantiate (things [6].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[2] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 16) {
					Rigidbody2D tempItem = Instantiate (things [9].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[2] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 17) {
					// Pair 3 entrance and exit come from things[16] and things[17], following the
					// code-minus-one rule.
					Rigidbody2D tempItem = Instantiate (things [16].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[3] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 18) {
					Rigidbody2D tempItem = Instantiate (things [17].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[3] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 19) {
					Rigidbody2D tempItem = Instantiate (things [18].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
						tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
						tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
						teleports[4] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 20) {
					Rigidbody2D tempItem = Instantiate (things [19].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[4] = tempItem.gameObject;
			} else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 21) {
					// Pairs 5 to 10 fill teleports and teleportsOut at indices 5 to 10, from
					// things[20] to things[31].
					Rigidbody2D tempItem = Instantiate (things [20].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[5] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 22) {
					Rigidbody2D tempItem = Instantiate (things [21].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[5] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 23) {
					Rigidbody2D tempItem = Instantiate (things [22].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[6] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 24) {
					Rigidbody2D tempItem = Instantiate (things [23].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[6] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 25) {
					Rigidbody2D tempItem = Instantiate (things [24].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[7] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 26) {
					Rigidbody2D tempItem = Instantiate (things [25].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[7] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 27) {
					Rigidbody2D tempItem = Instantiate (things [26].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[8] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 28) {
					Rigidbody2D tempItem = Instantiate (things [27].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[8] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 29) {
					Rigidbody2D tempItem = Instantiate (things [28].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[9] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 30) {
					Rigidbody2D tempItem = Instantiate (things [29].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[9] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 31) {
					Rigidbody2D tempItem = Instantiate (things [30].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					tempItem.GetComponent<Teleport> ().white = whiteBall.gameObject;
					tempItem.GetComponent<Teleport> ().black = blackBall.gameObject;
					teleports[10] = tempItem.gameObject;
			}else if (PersistanceControl.control.itemsJag [PersistanceControl.control.currentLevel] [q] == 32) {
					Rigidbody2D tempItem = Instantiate (things [31].transform.rigidbody2D, new Vector2 (blockStartingPos + (horizPos) * blockDistance, -blockStartingPos - (vertPos) * blockDistance + (blockDistance)), Quaternion.identity) as Rigidbody2D;
					teleportsOut[10] = tempItem.gameObject;
			}
			}
		}
		// now that we have the destinations, we go through all of the teleports and add them a destination
		for (int k = 0; k < teleports.Length; k++) {
			// Entrance k gets exit k. An entrance whose exit was never placed receives null, and
			// an exit with no entrance is referenced by nothing. Example: codes 13 and 14 in any
			// two cells link teleports[1] to teleportsOut[1], even when the exit comes first in
			// the grid.
			if (teleports [k] != null) {
				teleports [k].GetComponent<Teleport> ().teleportDestination = teleportsOut [k];
			}
		}

		// The red wiring runs when any of slots 0 to 5 holds a door, and since slots fill from 0,
		// a single red door is enough. The body copies slots 0 to 11 into door1 to door12, with
		// empty slots copied as null. Running it again for each filled k writes the same values.
		// Red doors without a red button leave redButton null, and the GetComponent call here then
		// throws.
		for (int k = 0; k < 6; k++) {
			if (redDoors [k] != null) {
				redButton.GetComponent<OpenCloseDoors> ().door1 = redDoors[0];
				redButton.GetComponent<OpenCloseDoors> ().door2 = redDoors[1];
				redButton.GetComponent<OpenCloseDoors> ().door3 = redDoors[2];
				redButton.GetComponent<OpenCloseDoors> ().door4 = redDoors[3];
				redButton.GetComponent<OpenCloseDoors> ().door5 = redDoors[4];
				redButton.GetComponent<OpenCloseDoors> ().door6 = redDoors[5];
				redButton.GetComponent<OpenCloseDoors> ().door7 = redDoors[6];
				redButton.GetComponent<OpenCloseDoors> ().door8 = redDoors[7];
				redButton.GetComponent<OpenCloseDoors> ().door9 = redDoors[8];
				redButton.GetComponent<OpenCloseDoors> ().door10 = redDoors[9];
				redButton.GetComponent<OpenCloseDoors> ().door11 = redDoors[10];
				redButton.GetComponent<OpenCloseDoors> ().door12 = redDoors[11];
			}
		}

		// This visits every blue slot. The same rule holds as for red: blue doors need a blue
		// button, or blueButton is null here.
		for (int k = 0; k < blueDoors.Length; k++) {
			// As with red, one blue door is enough to run the body. It copies slots 0 to 11 to the
			// blue button once for every filled slot, writing the same values each time.
			if (blueDoors [k] != null) {
				blueButton.GetComponent<OpenCloseDoors> ().door1 = blueDoors[0];
				blueButton.GetComponent<OpenCloseDoors> ().door2 = blueDoors[1];
				blueButton.GetComponent<OpenCloseDoors> ().door3 = blueDoors[2];
				blueButton.GetComponent<OpenCloseDoors> ().door4 = blueDoors[3];
				blueButton.GetComponent<OpenCloseDoors> ().door5 = blueDoors[4];
				blueButton.GetComponent<OpenCloseDoors> ().door6 = blueDoors[5];
				blueButton.GetComponent<OpenCloseDoors> ().door7 = blueDoors[6];
				blueButton.GetComponent<OpenCloseDoors> ().door8 = blueDoors[7];
				blueButton.GetComponent<OpenCloseDoors> ().door9 = blueDoors[8];
				blueButton.GetComponent<OpenCloseDoors> ().door10 = blueDoors[9];
				blueButton.GetComponent<OpenCloseDoors> ().door11 = blueDoors[10];
				blueButton.GetComponent<OpenCloseDoors> ().door12 = blueDoors[11];

			}
		}
	}
}
