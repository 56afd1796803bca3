// The start: does the engine's part for the games in src/. It registers the scenes, loads scene 0 and
// then runs one typed command a line from standard input, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Player
{
	static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start (string identifier = "com.example.pigeon")
	{
		Engine.Reset ();
		Application.identifier = identifier;
		Scenes.Register ();
		Engine.Load (0);
	}

	// Runs one command in a frame, after the frame's Start calls, as Unity takes input; "wait" runs more
	// frames. A mistake prints a line that starts with "?".
	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		Engine.Frame (() => {
			try
			{
				switch (w.Length == 0 ? "" : w[0] + " " + (w.Length - 1))
				{
				case "click 1":
					Button button = Find (w[1]).GetComponent<Button> ();
					if (button == null)
						throw new ArgumentException ("no button on " + w[1]);
					button.onClick.Invoke ();
					break;
				case "tap 2":
					Engine.tap = new Vector2 (Number (w[1]), Number (w[2]));
					break;
				case "key 1":
					Engine.keys.Add (Enum.Parse<KeyCode> (w[1]));
					break;
				case "axis 2":
					Engine.axes[w[1]] = Number (w[2]);
					break;
				case "stick 2":
					Joystick.joyStickInput = new Vector2 (Number (w[1]), Number (w[2]));
					break;
				case "hit 2":
					Engine.Touch (Find (w[1]), Find (w[2]));
					break;
				case "part 2":
					Engine.Part (Find (w[1]), Find (w[2]));
					break;
				case "wait 1":
					frames = Math.Max (1, (int)Math.Round (Number (w[1]) / Engine.step));
					break;
				case "look 0":
					break;
				default:
					throw new ArgumentException ("unknown command: " + line);
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException)
			{
				Console.WriteLine ("? " + e.Message);
			}
		});
		for (int i = 1; i < frames && !Engine.quit; i++)
			Engine.Frame ();
		if (line.Trim () == "look")
			Look ();
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name)
	{
		GameObject g = GameObject.Find (name);
		if (g == null)
			throw new ArgumentException ("no such active object: " + name);
		return g;
	}

	// Each active object, indented by depth, with what shows a job's result; then the last frame's GUI draws.
	static void Look ()
	{
		foreach (GameObject g in Engine.objects.Where (g => g.transform.parent == null).ToList ())
			Show (g.transform, 0);
		foreach (var draw in Engine.draws)
			Console.WriteLine (FormattableString.Invariant ($"gui {draw.texture.name} {draw.rect.x} {draw.rect.y} {draw.rect.width} {draw.rect.height}"));
	}

	static void Show (Transform t, int depth)
	{
		if (!t.gameObject.activeSelf)
			return;
		string s = new string (' ', 2 * depth) + t.gameObject.name;
		if (t.position.magnitude > 0 || t.forward.z < 1)
			s += " at " + t.position + " facing " + t.forward;
		foreach (Component c in t.gameObject.comps)
		{
			if (c is Text text)
				s += " text \"" + text.text.Replace (Environment.NewLine, "|") + "\"";
			if (c is Image image && !image.enabled)
				s += " hidden";
			if (c is Rigidbody body)
				s += " velocity " + body.velocity;
			if (c is Animator animator)
				s += " trigger " + (animator.triggers.LastOrDefault () ?? "none") + string.Concat (animator.floats.Select (f => FormattableString.Invariant ($" {f.Key} {f.Value}")));
		}
		Console.WriteLine (s);
		for (int i = 0; i < t.childCount; i++)
			Show (t.GetChild (i), depth + 1);
	}
}
