// The start: does the engine's part for the games in src/. It registers the scenes and loads scene 0.
using UnityEngine;

public static class Player
{
	static void Main ()
	{
		Start ();
	}

	public static void Start ()
	{
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load (0);
	}
}
