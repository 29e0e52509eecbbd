using UnityEngine;
using System;
using System.IO;
using System.Linq;

/// <summary>
/// Holds what every scene reads and writes: each colour set's progress, the saved custom levels, the
/// level under test in the editor and the built-in levels. One instance lives across scene loads.
/// </summary>
public class PersistanceControl : MonoBehaviour {

	public static PersistanceControl control;

	public int currentOrange = 1, currentBlue = 1, currentYellow = 1, currentGreen = 1, currentPurple = 1;
	public int maxOrange = 3, maxBlue = 3, maxYellow = 3, maxGreen = 3, maxPurple = 3;
	public int maxAvailableOrange = 1, maxAvailableBlue = 1, maxAvailableYellow = 1, maxAvailableGreen = 1, maxAvailablePurple = 1;

	public int currentLevel;
	public int currentColour;
	public int currentTypeOfColor;
	public int currentCustom;
	public int currentSaved;
	public bool inCustomLevelsMode;
	public bool inTestingMode;
	public int[] levelsLocked;

	public int[] testingModeVerticalWalls = new int[25];
	public int[] testingModeHorizontalWalls = new int[25];
	public int[] testingModeEnemies = new int[25];
	public int[] testingModeThings = new int[25];
	public GameObject[] testingModeReferenceEnemiesOrThings;

	/// <summary>
	/// 25 custom level slots of 25 codes each; the editor fills slots 1 to 20.
	/// </summary>
	public int[][] savedVerticalWallsJag = Slots();
	public int[][] savedHorizontalWallsJag = Slots();
	public int[][] savedEnemyJag = Slots();
	public int[][] savedItemsJag = Slots();

	/// <summary>
	/// The built-in levels, indexed by currentLevel from 1; entry 0 is an empty grid.
	/// </summary>
	public int[][] verticalWallsJag;
	public int[][] horizontalWallsJag;
	public int[][] enemyJag;
	public int[][] itemsJag;

	void Awake () {
		// The first instance is kept across scene loads; the copy in each later scene removes itself.
		if (control == null) {
			DontDestroyOnLoad(gameObject);
			control = this;
			LoadLevels();
			LoadData();
		} else if (control != this) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Writes what a restart keeps: each set's current and unlocked level, the saved count and the
	/// custom slots, one line each, as plain text.
	/// </summary>
	public void SaveData () {
		Directory.CreateDirectory(Application.persistentDataPath);
		using (StreamWriter file = new StreamWriter(SavePath())) {
			file.WriteLine(string.Join(",", currentOrange, currentBlue, currentYellow, currentGreen, currentPurple));
			file.WriteLine(string.Join(",", maxAvailableOrange, maxAvailableBlue, maxAvailableYellow, maxAvailableGreen, maxAvailablePurple));
			file.WriteLine(currentSaved);
			foreach (int[][] table in SavedTables()) {
				foreach (int[] slot in table) {
					file.WriteLine(string.Join(",", slot));
				}
			}
		}
	}

	void LoadData () {
		if (!File.Exists(SavePath())) {
			return;
		}
		string[] lines = File.ReadAllLines(SavePath());
		int[] current = Codes(lines[0]);
		currentOrange = current[0];
		currentBlue = current[1];
		currentYellow = current[2];
		currentGreen = current[3];
		currentPurple = current[4];
		int[] available = Codes(lines[1]);
		maxAvailableOrange = available[0];
		maxAvailableBlue = available[1];
		maxAvailableYellow = available[2];
		maxAvailableGreen = available[3];
		maxAvailablePurple = available[4];
		currentSaved = Convert.ToInt32(lines[2]);
		int line = 3;
		foreach (int[][] table in SavedTables()) {
			for (int slot = 0; slot < table.Length; slot++) {
				table[slot] = Codes(lines[line++]);
			}
		}
	}

	/// <summary>
	/// Resources/levels.txt holds four lines a level, in the order SendMail mails a layout: vertical
	/// walls, horizontal walls, enemies, things; 25 comma-separated codes a line.
	/// </summary>
	void LoadLevels () {
		string[] lines = Resources.Load<TextAsset>("levels").text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
		int count = lines.Length / 4;
		verticalWallsJag = new int[count + 1][];
		horizontalWallsJag = new int[count + 1][];
		enemyJag = new int[count + 1][];
		itemsJag = new int[count + 1][];
		verticalWallsJag[0] = new int[25];
		horizontalWallsJag[0] = new int[25];
		enemyJag[0] = new int[25];
		itemsJag[0] = new int[25];
		for (int level = 1; level <= count; level++) {
			verticalWallsJag[level] = Codes(lines[level * 4 - 4]);
			horizontalWallsJag[level] = Codes(lines[level * 4 - 3]);
			enemyJag[level] = Codes(lines[level * 4 - 2]);
			itemsJag[level] = Codes(lines[level * 4 - 1]);
		}
		levelsLocked = new int[count];
	}

	int[][][] SavedTables () {
		return new int[][][] { savedVerticalWallsJag, savedHorizontalWallsJag, savedEnemyJag, savedItemsJag };
	}

	static string SavePath () {
		return Path.Combine(Application.persistentDataPath, "progress.txt");
	}

	static int[] Codes (string line) {
		return line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(code => Convert.ToInt32(code)).ToArray();
	}

	static int[][] Slots () {
		return Enumerable.Range(0, 25).Select(slot => new int[25]).ToArray();
	}
}
