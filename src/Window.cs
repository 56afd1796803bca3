/*
 * Tracks which window is shown through one static currentWindow shared by all Window components.
 * Each instance activates its own object only when that value matches the type set by Init.
 */
using UnityEngine;
using UnityEngine.UI;



public class Window : MonoBehaviour
{	
	public enum WindowType {None, Fail, Pause, FailNoBombs, Win, RawardedVideo};

	public static WindowType currentWindow = WindowType.None;
		

	private WindowType typeOfWindow;

	public WindowType TypeOfWindow {
		get {
			return typeOfWindow;
		}
		set {
		}
	}

	public GameObject windowGo;
	public GameObject gui;


	public void Init (WindowType typeOfWindow)
	{
		this.typeOfWindow = typeOfWindow;
	}

	public void ShowWindow(WindowType newCurrentWindow)
	{

		currentWindow = newCurrentWindow;
		windowGo.SetActive (currentWindow == typeOfWindow);
		// Showing any window pauses the game and hides the gameplay GUI.
		Time.timeScale = 0;
		gui.SetActive (false);
	}

	public void HideWindow()
	{
		// Resets the shared current window to None, hides this window and unfreezes time.
		currentWindow = WindowType.None;
		windowGo.SetActive (false);
		Time.timeScale = 1;
		gui.SetActive (true);
	}
}
