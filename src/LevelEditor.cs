/*
 * Runs a 5x5 grid level editor: button messages move a selection square, choose a wall, enemy or
 * thing type, and toggle that item on the selected square. Per-square code arrays and a per-square
 * array of placed objects are kept in step. Submit and Test only raise a flag and store a time,
 * and Update acts on the flag once its time gate passes. Saving copies the grid into
 * PersistanceControl's testing arrays, mails it and stores it in the next saved slot. Testing
 * copies the same arrays, hands the placed objects over and loads the race scene, and Start takes
 * them back when testing mode is set.
 */
using UnityEngine;
using System;

public class LevelEditor : MonoBehaviour {
	/// <summary>
	/// Codes for the 25 squares, indexed row*5 + column; walls store 1 or 0, enemies and things
	/// store their type plus one, so 0 means empty.
	/// </summary>
	public int[] vWalls = new int[25];
	public int[] hWalls = new int[25];
	public int[] enemies = new int[25];
	public int[] things = new int[25];

	/// <summary>
	/// Parent of every placed enemy and thing; it is deactivated before the menu or race scene is
	/// loaded.
	/// </summary>
	public GameObject NotDestroyableContainer;

	public float timeRate = 0.01f;
	/// <summary>
	/// Grid geometry: square 0 sits at (-2.4, 2.4) and each step along a row or column moves 1.2
	/// units.
	/// </summary>
	private float blockStartingPos = -2.4f;
	private float blockDistance = 1.2f;
	/// <summary>
	/// Selected square, 0 to 24; 12 is the centre.
	/// </summary>
	public int currentSquare = 12;

	public GameObject text;

	public bool saving = false;
	public bool loading = false;
	public float time;

	/// <summary>
	/// Placed object per square, shared by enemies and things, so a square holds one object of
	/// either kind.
	/// </summary>
	public GameObject[] referenceEnemiesOrThings;

	public GameObject selection;
	
	public GameObject wallObject;
	public GameObject enemyObject;
	public GameObject thingObject;

	public GameObject horizontalWalls;
	public GameObject verticalWalls;

	/// <summary>
	/// Selected types, bounded by the arrow methods to 0 to 1, 0 to 12 and 0 to 31; they index the
	/// sprite sheets and prefab arrays.
	/// </summary>
	public int wallType = 0;
	public int enemyType = 0;
	public int thingType = 0;

	public GameObject[] enemiesToInstantiate;
	public GameObject[] thingsToInstantiate;

	void Start () {
		PersistanceControl.control.currentColour = 5;
		UpdateSelectionSquare ();
		// After a test run the flag is consumed and the objects placed before it are reused;
		// otherwise every square starts empty.
		if (PersistanceControl.control.inTestingMode == true) {
			PersistanceControl.control.inTestingMode = false;
			referenceEnemiesOrThings = PersistanceControl.control.testingModeReferenceEnemiesOrThings;
		} else {
			referenceEnemiesOrThings = new GameObject[25];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			NotDestroyableContainer.SetActive(false);
			Application.LoadLevel("MenuScene");
		}

		// time is never counted down, so the gate passes when this frame's deltaTime is at least
		// the one stored by Test or Submit; a stored 0.016 + 0.01 passes on a 0.017 frame but not
		// on a 0.015 one.
		if (time <= timeRate + Time.deltaTime) {
			if (saving == true) {
				string horizontalWallString = string.Empty;
				string verticalWallString = string.Empty;
				string enemiesString = string.Empty;
				string thingsString = string.Empty;
				string[] verticalWallSplit = new string[25];
				string[] horizontalWallSplit = new string[25];
				string[] enemiesSplit = new string[25];
				string[] thingsSplit = new string[25];
				// Each pass appends one code and a comma, then splits the string so far and parses
				// entry i; after i = 2 with codes 0, 1, 0 the string "0,1,0," splits into "0",
				// "1", "0", "" and entry 2 is read.
				for (int i = 0; i < 25; i++) {
					horizontalWallString += (hWalls[i].ToString () + ",");
					verticalWallString += (vWalls[i].ToString () + ",");
					enemiesString += (enemies[i].ToString () + ",");
					thingsString += (things[i].ToString () + ",");

					verticalWallSplit = verticalWallString.Split(',');
					horizontalWallSplit = horizontalWallString.Split(','); 
					enemiesSplit = enemiesString.Split(','); 
					thingsSplit = thingsString.Split(',');
					PersistanceControl.control.testingModeVerticalWalls[i] = Convert.ToInt32(verticalWallSplit[i]);
					PersistanceControl.control.testingModeHorizontalWalls[i] = Convert.ToInt32(horizontalWallSplit[i]);
					PersistanceControl.control.testingModeEnemies[i] = Convert.ToInt32(enemiesSplit[i]);
					PersistanceControl.control.testingModeThings[i] = Convert.ToInt32(thingsSplit[i]);
				}
				// Any exception from building or sending the mail is caught, so the local save
				// below still runs.
				try {
				SendMail mail = new SendMail(horizontalWallString, verticalWallString, enemiesString, thingsString);
				mail.Send();
				} catch (Exception e) {}


				// Slots are written at currentSaved + 1, so currentSaved 0 fills slot 1 and 19
				// fills slot 20; from 20 on nothing is copied and the text shows Max Saved.
				if (PersistanceControl.control.currentSaved < 20) {
				for (int i = 0; i < 25; i++) {
					PersistanceControl.control.savedVerticalWallsJag[PersistanceControl.control.currentSaved + 1][i] = PersistanceControl.control.testingModeVerticalWalls[i];
					PersistanceControl.control.savedHorizontalWallsJag[PersistanceControl.control.currentSaved + 1][i] = PersistanceControl.control.testingModeHorizontalWalls[i];
					PersistanceControl.control.savedEnemyJag[PersistanceControl.control.currentSaved + 1][i] = PersistanceControl.control.testingModeEnemies[i];
					PersistanceControl.control.savedItemsJag[PersistanceControl.control.currentSaved + 1][i] = PersistanceControl.control.testingModeThings[i];
				}
				text.GetComponent<TextMesh>().text = string.Empty;
				} else {
					text.GetComponent<TextMesh>().text = "Max Saved";
				}
				// The counter increases and SaveData runs in both branches.
				PersistanceControl.control.currentSaved += 1;
				PersistanceControl.control.SaveData();
			}
			
			// The placed objects go to PersistanceControl so that Start can take them back after
			// the race scene.
			if (loading == true) {
				PersistanceControl.control.inTestingMode = true;
				PersistanceControl.control.testingModeReferenceEnemiesOrThings = referenceEnemiesOrThings;
				string horizontalWallString = string.Empty;
				string verticalWallString = string.Empty;
				string enemiesString = string.Empty;
				string thingsString = string.Empty;
				// Same string build and parse as saving, filling the testing arrays; no mail or
				// saved slot is written.
				for (int i = 0; i < 25; i++) {
					horizontalWallString += (hWalls[i].ToString () + ",");
					verticalWallString += (vWalls[i].ToString () + ",");
					enemiesString += (enemies[i].ToString () + ",");
					thingsString += (things[i].ToString () + ",");

					string[] verticalWallSplit = verticalWallString.Split(','); 
					string[] horizontalWallSplit = horizontalWallString.Split(',');
					string[] enemiesSplit = enemiesString.Split(',');
					string[] thingsSplit = thingsString.Split(',');

					for (int j = 0; j < 25; j++) {
						PersistanceControl.control.testingModeVerticalWalls[i] = Convert.ToInt32(verticalWallSplit[i]);
						PersistanceControl.control.testingModeHorizontalWalls[i] = Convert.ToInt32(horizontalWallSplit[i]);
						PersistanceControl.control.testingModeEnemies[i] = Convert.ToInt32(enemiesSplit[i]);
						PersistanceControl.control.testingModeThings[i] = Convert.ToInt32(thingsSplit[i]);
					}


				}
				text.GetComponent<TextMesh>().text = string.Empty;
				Application.LoadLevel ("RaceScene");
				NotDestroyableContainer.SetActive(false);
			}
			// Both flags are cleared whenever the gate passes, and a request made while it is shut
			// waits for a later frame.
			loading = false;
			saving = false;
		}
	}

	/// <summary>
	/// Maps the index to world space: row = index/5 + 1, column = index%5; for 12, row 3 and column
	/// 2 give x = -2.4 + 2*1.2 = 0 and y = 2.4 - 3*1.2 + 1.2 = 0, with z fixed at -0.65.
	/// </summary>
	private void UpdateSelectionSquare() {
		int column;
		int row = (currentSquare/5) + 1;
		column = currentSquare % 5;
		selection.transform.position = new Vector3(blockStartingPos + (column * blockDistance), (-blockStartingPos) - (row * blockDistance) + blockDistance, -0.65f);
	}

	/// <summary>
	/// Reloads the walls sheet on every call and shows the sprite at wallType, so the sheet needs
	/// at least two sprites.
	/// </summary>
	private void UpdateSelectionWalls() {
		Sprite[] walls = Resources.LoadAll<Sprite>("walls");
		wallObject.GetComponent<SpriteRenderer>().sprite = walls[wallType];
	}
	
	/// <summary>
	/// Same as for walls; enemyType reaches 12, so the enemiesExp sheet needs 13 sprites.
	/// </summary>
	private void UpdateSelectionEnemies() {
		Sprite[] enemies = Resources.LoadAll<Sprite>("enemiesExp");
		enemyObject.GetComponent<SpriteRenderer>().sprite = enemies[enemyType];
	}

	/// <summary>
	/// thingType reaches 31, so the thingsExp sheet needs 32 sprites.
	/// </summary>
	private void UpdateSelectionThings() {
		Sprite[] things = Resources.LoadAll<Sprite>("thingsExp");
		thingObject.GetComponent<SpriteRenderer>().sprite = things[thingType];
	}

	/// <summary>
	/// Moves stay inside the grid: Up needs an index above 4, Down one below 20, and Left and Right
	/// check the column index%5; at an edge nothing changes.
	/// </summary>
	private void Up() {
		if (currentSquare > 4) {
			currentSquare -= 5;
			UpdateSelectionSquare();
		}
	}

	private void Down() {
		if (currentSquare < 20) {
			currentSquare += 5;
			UpdateSelectionSquare();
		}
	}

	private void Left() {
		if (currentSquare%5 > 0) {
			currentSquare--;
			UpdateSelectionSquare();
		}
	}

	private void Right() {
		if (currentSquare%5 < 4) {
			currentSquare++;
			UpdateSelectionSquare();
		}
	}

	/// <summary>
	/// The type arrows clamp instead of wrapping and refresh the preview sprite even when the type
	/// is unchanged.
	/// </summary>
	private void WallLeft() {
		Debug.Log("WallLeft");
		if (wallType > 0) {
			wallType--;
		}
		UpdateSelectionWalls();
	}

	private void WallRight() {
		Debug.Log("WallRight");
		if (wallType < 1) {
			wallType++;
		}
		UpdateSelectionWalls();
	}
	
	private void EnemyLeft() {
		Debug.Log("EnemyLeft");
		if (enemyType > 0) {
			enemyType--;
		}
		UpdateSelectionEnemies();
	}
	
	private void EnemyRight() {
		Debug.Log("EnemyRight");
		if (enemyType < 12) {
			enemyType++;
		}
		UpdateSelectionEnemies();
	}
	
	private void ThingLeft() {
		Debug.Log("ThingLeft");
		if (thingType > 0) {
			thingType--;
		}
		UpdateSelectionThings();
	}
	
	private void ThingRight() {
		Debug.Log("ThingRight");
		if (thingType < 31) {
			thingType++;
		}
		UpdateSelectionThings();
	}

	/// <summary>
	/// Sets the flag and the time that Update's gate compares against.
	/// </summary>
	private void Test() {
		loading = true;
		time = Time.deltaTime + timeRate;
	}

	private void Submit() {
		saving = true;
		time = Time.deltaTime + timeRate;
	}

	/// <summary>
	/// Toggles the wall on the selected square through the child named by the square number plus
	/// one, so square 12 uses child "13"; wallType 1 picks horizontalWalls and 0 verticalWalls, and
	/// the code array mirrors the renderer.
	/// </summary>
	private void Wall() {
		Debug.Log("Wall()");
		if (wallType == 1) {
			if (horizontalWalls.transform.Find(currentSquare+1+"").GetComponent<MeshRenderer>().enabled == false) {
				horizontalWalls.transform.Find(currentSquare+1+"").GetComponent<MeshRenderer>().enabled = true;
				hWalls[currentSquare] = 1;
			} else {
				horizontalWalls.transform.Find(currentSquare+1+"").GetComponent<MeshRenderer>().enabled = false;
				hWalls[currentSquare] = 0;
			}
		}

		if (wallType == 0) {
			if (verticalWalls.transform.Find(currentSquare+1+"").GetComponent<MeshRenderer>().enabled == false) {
				verticalWalls.transform.Find(currentSquare+1+"").GetComponent<MeshRenderer>().enabled = true;
				vWalls[currentSquare] = 1;
			} else {
				verticalWalls.transform.Find(currentSquare+1+"").GetComponent<MeshRenderer>().enabled = false;
				vWalls[currentSquare] = 0;
			}
		}
	}

	/// <summary>
	/// Types 7 to 12 (codes 8 to 13) are tied to fixed squares and move the selection there first:
	/// code 8 to square 2, 9 to 22, 10 to 10, 11 to 14, 12 to 7 and 13 to 17. Both branches then
	/// place, remove or replace in the same way.
	/// </summary>
	private void Enemy() {
		if (enemyType+1 >= 8) {
			if (enemyType+1 == 8) {
				currentSquare = 2;
			} else if (enemyType+1 == 9) {
				currentSquare = 22;
			} else if (enemyType+1 == 10) {
				currentSquare = 10;
			} else if (enemyType+1 == 11) {
				currentSquare = 14;
			} else if (enemyType+1 == 12) {
				currentSquare = 7;
			} else if (enemyType+1 == 13) {
				currentSquare = 17;
			}
			UpdateSelectionSquare();
			// Unity's overloaded == reports destroyed objects as null, so a square cleared by
			// Destroy reads as empty on a later frame.
			if (referenceEnemiesOrThings[currentSquare] == null) {
				// The new enemy goes to the selection's x and y at z = -1 under the container, and
				// a MonoBehaviour on it is disabled if possible so it stays idle in the editor.
				Rigidbody2D enemy = Instantiate(enemiesToInstantiate[enemyType].rigidbody2D, new Vector3(selection.transform.position.x, selection.transform.position.y, -1), Quaternion.identity) as Rigidbody2D;
				enemy.transform.parent = NotDestroyableContainer.transform;
				try {
					enemy.GetComponent<MonoBehaviour>().enabled = false;
				} catch (UnityException e) {}
				referenceEnemiesOrThings[currentSquare] = enemy.gameObject;
				Debug.Log("referenceEnemiesOrThings[currentSquare] "+referenceEnemiesOrThings[currentSquare]);
				enemies[currentSquare] = (enemyType+1);
				// The thing code is cleared because the square keeps one object.
				things[currentSquare] = 0;
			} else {
				// The same enemy type again removes it; a different type replaces the occupant,
				// enemy or thing.
				if (enemyType+1 == enemies[currentSquare]) {
					Destroy(referenceEnemiesOrThings[currentSquare]);
					enemies[currentSquare] = 0;
					things[currentSquare] = 0;
				} else {
					Destroy(referenceEnemiesOrThings[currentSquare]);
					enemies[currentSquare] = 0;
					things[currentSquare] = 0;
					Rigidbody2D enemy = Instantiate(enemiesToInstantiate[enemyType].rigidbody2D, new Vector3(selection.transform.position.x, selection.transform.position.y, -1), Quaternion.identity) as Rigidbody2D;
					enemy.transform.parent = NotDestroyableContainer.transform;
					try {
						enemy.GetComponent<MonoBehaviour>().enabled = false;
					} catch (UnityException e) {}
					referenceEnemiesOrThings[currentSquare] = enemy.gameObject;
					Debug.Log("referenceEnemies[currentSquare] "+referenceEnemiesOrThings[currentSquare]);
					enemies[currentSquare] = (enemyType+1);
				}
			}
		} else {
			// Types 0 to 6 stay on whichever square is selected.
			if (referenceEnemiesOrThings[currentSquare] == null) {
				Rigidbody2D enemy = Instantiate(enemiesToInstantiate[enemyType].rigidbody2D, new Vector3(selection.transform.position.x, selection.transform.position.y, -1), Quaternion.identity) as Rigidbody2D;
				enemy.transform.parent = NotDestroyableContainer.transform;
				try {
					enemy.GetComponent<MonoBehaviour>().enabled = false;
				} catch (UnityException e) {}
				referenceEnemiesOrThings[currentSquare] = enemy.gameObject;
				Debug.Log("referenceEnemiesOrThings[currentSquare] "+referenceEnemiesOrThings[currentSquare]);
				enemies[currentSquare] = (enemyType+1);
				things[currentSquare] = 0;
			} else {
				if (enemyType+1 == enemies[currentSquare]) {
					Destroy(referenceEnemiesOrThings[currentSquare]);
					enemies[currentSquare] = 0;
					things[currentSquare] = 0;
				} else {
					Destroy(referenceEnemiesOrThings[currentSquare]);
					enemies[currentSquare] = 0;
					things[currentSquare] = 0;
					Rigidbody2D enemy = Instantiate(enemiesToInstantiate[enemyType].rigidbody2D, new Vector3(selection.transform.position.x, selection.transform.position.y, -1), Quaternion.identity) as Rigidbody2D;
					enemy.transform.parent = NotDestroyableContainer.transform;
					try {
						enemy.GetComponent<MonoBehaviour>().enabled = false;
					} catch (UnityException e) {}
					referenceEnemiesOrThings[currentSquare] = enemy.gameObject;
					Debug.Log("referenceEnemies[currentSquare] "+referenceEnemiesOrThings[currentSquare]);
					enemies[currentSquare] = (enemyType+1);
				}
			}
		}

	}

	/// <summary>
	/// Places, removes or replaces a thing like Enemy does, without fixed squares; the selection is
	/// first repositioned from currentSquare.
	/// </summary>
	private void Thing() {
		UpdateSelectionSquare();
		if (referenceEnemiesOrThings[currentSquare] == null) {
			// Thing types above 9 may appear once on the grid. Any other square with the same code
			// is cleared and its object destroyed first, here and when replacing another thing.
			if (thingType > 9) {
				for (int i = 0; i < 25; i++) {
					if ((thingType+1) == things[i]) {
						Debug.Log("Destroy");
						Destroy(referenceEnemiesOrThings[i]);
						things[i] = 0;
					}
				}
			}
			Rigidbody2D thing = Instantiate(thingsToInstantiate[thingType].rigidbody2D, new Vector3(selection.transform.position.x, selection.transform.position.y, -1), Quaternion.identity) as Rigidbody2D;
			thing.transform.parent = NotDestroyableContainer.transform;
			try {
				thing.GetComponent<MonoBehaviour>().enabled = false;
			} catch (UnityException e) {}
			referenceEnemiesOrThings[currentSquare] = thing.gameObject;
			Debug.Log("referenceEnemiesOrThings[currentSquare] "+referenceEnemiesOrThings[currentSquare]);
			// The enemy code is cleared because the square keeps one object.
			things[currentSquare] = (thingType+1);
			enemies[currentSquare] = 0;
		} else {
			// The same thing type again only removes it; a different type replaces the occupant,
			// enemy or thing.
			if (thingType+1 == things[currentSquare]) {
				Destroy(referenceEnemiesOrThings[currentSquare]);
				things[currentSquare] = 0;
				enemies[currentSquare] = 0;
			} else {
				Destroy(referenceEnemiesOrThings[currentSquare]);
				things[currentSquare] = 0;
				enemies[currentSquare] = 0;
				if (thingType > 9) {
					for (int i = 0; i < 25; i++) {
						if ((thingType+1) == things[i]) {
							Destroy(referenceEnemiesOrThings[i]);
							things[i] = 0;
						}
					}
				}
				Rigidbody2D thing = Instantiate(thingsToInstantiate[thingType].rigidbody2D, new Vector3(selection.transform.position.x, selection.transform.position.y, -1), Quaternion.identity) as Rigidbody2D;
				thing.transform.parent = NotDestroyableContainer.transform;
				try {
					thing.GetComponent<MonoBehaviour>().enabled = false;
				} catch (UnityException e) {}
				referenceEnemiesOrThings[currentSquare] = thing.gameObject;
				Debug.Log("referenceEnemies[currentSquare] "+referenceEnemiesOrThings[currentSquare]);
				things[currentSquare] = (thingType+1);
			}
		}
	}
}
