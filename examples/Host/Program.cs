// The host's part of the game: builds the first scene, then reads commands from standard input, one
// a line, until input ends or the game quits:
//   wait N            N frames
//   click X Y         mouse pressed at screen pixel X,Y this frame, released the next
//   down X Y / move X Y / up    a mouse drag
//   touch X Y [X2 Y2] one frame with those fingers down; a finger not repeated the next frame ends
//   hold X Y N        one finger held N frames
//   key NAME          that KeyCode pressed this frame
//   look              each active object that shows something: name, screen position, what shows
// As on a phone, the first finger also moves the mouse and presses button 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	static Vector2[] fingers = new Vector2[0];

	static void Main () {
		Start();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Engine.Output.WriteLine("bad command: " + line);
			}
		}
	}

	public static void Start () {
		fingers = new Vector2[0];
		Scenes.Register();
		Engine.Load(Scenes.First);
	}

	public static void Run (string line) {
		string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Func<int, float> number = i => float.Parse(words[i + 1], CultureInfo.InvariantCulture);
		switch (words[0]) {
		case "wait":
			for (int i = 0, frames = (int)number(0); i < frames; i++) Frame();
			break;
		case "click":
			Engine.Mouse(new Vector3(number(0), number(1)), true);
			Frame();
			Engine.Mouse(new Vector3(number(0), number(1)), false);
			Frame();
			break;
		case "down":
		case "move":
			Engine.Mouse(new Vector3(number(0), number(1)), true);
			Frame();
			break;
		case "up":
			Engine.Mouse(Input.mousePosition, false);
			Frame();
			break;
		case "touch":
			Frame(Enumerable.Range(0, (words.Length - 1) / 2).Select(i => new Vector2(number(2 * i), number(2 * i + 1))).ToArray());
			break;
		case "hold":
			for (int i = 0, frames = (int)number(2); i < frames; i++) Frame(new Vector2(number(0), number(1)));
			break;
		case "key":
			Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			Frame();
			break;
		case "look":
			Look();
			break;
		default:
			Engine.Output.WriteLine("unknown command: " + line);
			break;
		}
	}

	// One frame with these fingers down; fingers of the last frame that are gone end now.
	static void Frame (params Vector2[] down) {
		List<Touch> touches = new List<Touch>();
		for (int id = 0; id < Math.Max(down.Length, fingers.Length); id++) {
			TouchPhase phase = id >= down.Length ? TouchPhase.Ended : id >= fingers.Length ? TouchPhase.Began
				: fingers[id].x == down[id].x && fingers[id].y == down[id].y ? TouchPhase.Stationary : TouchPhase.Moved;
			touches.Add(new Touch { fingerId = id, position = id < down.Length ? down[id] : fingers[id], phase = phase });
		}
		if (touches.Count > 0) {
			Engine.Touches(touches.ToArray());
			Engine.Mouse(touches[0].position, touches[0].phase != TouchPhase.Ended);
		}
		fingers = down;
		Engine.Step();
	}

	static void Look () {
		Camera camera = Camera.main;
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy)) {
			List<string> shows = new List<string>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled) {
				shows.Add("sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name) + (sprite.color.a < 1f ? " alpha " + sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture) : ""));
			}
			MeshRenderer mesh = o.GetComponent<MeshRenderer>();
			TextMesh text = o.GetComponent<TextMesh>();
			if (mesh != null && mesh.enabled) shows.Add(text == null ? "mesh" : "text \"" + text.text + "\"");
			if (o.camera != null && o.camera.clearFlags == CameraClearFlags.SolidColor) shows.Add("background " + o.camera.backgroundColor);
			if (o.audio != null && o.audio.isPlaying) shows.Add("playing " + o.audio.clip.name);
			if (shows.Count == 0) continue;
			Vector3 at = camera == null ? o.transform.position : camera.WorldToScreenPoint(o.transform.position);
			Engine.Output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0},{2:0}) {3}", o.name, at.x, at.y, string.Join(", ", shows)));
		}
	}
}
