/*
 * Pages through tutorial images one at a time, wrapping at both ends; Escape or continue returns
 * to the Menu scene.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {
	int tutorialIndex = 0;
	public GameObject[] images;

	
	// Use this for initialization
	void Start () {
		setActiveTutorial ();
	}

	void setActiveTutorial() {
		// Wraps around: with three images, going left from 0 gives -1, which becomes 2.
		if (tutorialIndex < 0) {
			tutorialIndex = images.Length - 1;
		}
		if (tutorialIndex >= images.Length) {
			tutorialIndex = 0;
		}

		// Exactly one image stays active; with an empty array nothing is shown.
		for (int i = 0; i < images.Length; i++) {
			if (i == tutorialIndex) {
				images[i].SetActive (true);
			} else {
				images[i].SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("Menu");
				}
	}

	public void leftTutorial() {
		tutorialIndex --;
		setActiveTutorial ();
	}

	public void rightTutorial() {
		tutorialIndex ++;
		setActiveTutorial ();
	}

	public void continueTutorial() {
		Application.LoadLevel ("Menu");
	}
}
