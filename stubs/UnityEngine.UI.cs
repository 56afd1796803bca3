// Stand-in for Unity's UI package (UnityEngine.UI): a Button whose onClick listeners the player invokes,
// a Text that holds its text and an Image that can be switched off. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) { listeners.Add (call); }

			public void Invoke ()
			{
				foreach (Action call in listeners.ToArray ())
					call ();
			}
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour { }
}
