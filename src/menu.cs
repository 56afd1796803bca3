/*
 * Holds the main menu buttons: battle and single record a sceneMode value in PlayerPrefs, and both
 * load the Battle scene asynchronously. Update mirrors the loading flag onto the loading text and
 * shadow objects.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {

	private bool loading = false;
	public GameObject txtLoading;
	public GameObject shadow;


	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {

		}
		txtLoading.SetActive(this.loading);
		shadow.SetActive(this.loading);

	}

	public void loadBattle() {
		// Battle stores 0, single stores 1.
		PlayerPrefs.SetInt ("sceneMode", 0);
		StartCoroutine ("launchLevel");
	}

	public void loadSingle() {
		PlayerPrefs.SetInt ("sceneMode", 1);
		StartCoroutine ("launchLevel");
	}

	public void help() {
		Application.LoadLevel ("Help");
	}

	public void showMarker() {
		Application.LoadLevel ("Marker");
	}

	public void exit () {
		Application.Quit ();
	}

	IEnumerator launchLevel() {
		this.loading = true;

		AsyncOperation async = Application.LoadLevelAsync ("Battle");
		// Yields once per frame until the load completes, keeping the loading objects visible.
		while (!async.isDone) {
			yield return true;
		}
		this.loading = false;
	}
}
