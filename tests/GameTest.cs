using System;
using System.IO;
using System.Linq;
using Smtp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the host does, from the first scene, with its own save folder, and
// drives it with the host's commands.
public abstract class GameTest : IDisposable {
	protected readonly StringWriter log = new StringWriter();
	readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest () {
		Engine.Reset();
		Engine.Output = log;
		Engine.PersistentDataPath = data;
		Program.Start();
	}

	public void Dispose () {
		Engine.Reset();
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}

	protected static PersistanceControl Control { get { return PersistanceControl.control; } }
	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static void Run (params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	protected static GameObject Find (string name) {
		return Engine.Objects.First(o => o.name == name && o.activeInHierarchy);
	}

	protected static string Text (string name) { return Find(name).GetComponent<TextMesh>().text; }

	// The screen pixel of a named object, as the host's commands take it.
	protected static string At (string name) {
		Vector3 at = Camera.main.WorldToScreenPoint(Find(name).transform.position);
		return Math.Round(at.x) + " " + Math.Round(at.y);
	}

	protected static void Click (string name) { Run("click " + At(name)); }

	// One arrow held until the balls stop at something, then let go.
	protected static void Slide (string arrow) { Run("hold " + At(arrow) + " 90", "wait 10"); }

	protected static void Restart () {
		Engine.Reset();
		Program.Start();
	}

	// The load takes effect at the end of one frame, the new scene starts in the next.
	protected static void Load (string scene) {
		Application.LoadLevel(scene);
		Run("wait 2");
	}

	protected void ToMenu () {
		Run("wait 110");
		Assert.Equal("MenuScene", Scene);
	}

	// A level under test in the editor's testing mode, played in the race scene.
	protected static void Race (int[] enemies, int[] things) {
		Control.inTestingMode = true;
		Control.testingModeEnemies = enemies;
		Control.testingModeThings = things;
		Load("RaceScene");
	}

	protected static int[] Cells (params int[] cellThenCode) {
		int[] codes = new int[25];
		for (int i = 0; i < cellThenCode.Length; i += 2) codes[cellThenCode[i]] = cellThenCode[i + 1];
		return codes;
	}

	protected int Count (string text) { return log.ToString().Split(text).Length - 1; }
}

// The SMTP replacement, started once for the test run; what it delivers is read back as text.
public static class MailServer {
	static readonly StringWriter delivered = new StringWriter();
	static readonly SmtpReplacement server = SmtpReplacement.Start("/tmp/smtp-replacement/localhost.pem", delivered);

	public static string Delivered {
		get { lock (delivered) return delivered.ToString(); }
	}
}
