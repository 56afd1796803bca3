/*
 * Drives the main menu: a loading text shows until a timer runs out, then the menu items appear.
 * Start either opens the level panel or loads level 1, and Escape closes the panel or quits. The
 * static flag outlives scene reloads, so the delay only runs on the first visit.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour {
	public string packegeName;
	public string publisherShortenUrl;
	public GameObject loadingText;
	public GameObject[] menuStuff;
	public ads adsGo;
	public GameObject levelPanel;
	private static bool loadingAdsCheck = false;
	public float adsLoadingDelay = 2.0f;
	public bool hasLevels = true;
	// Use this for initialization
	void Start () {
		levelPanel.SetActive (false);
		if (loadingAdsCheck) {
			loadingText.SetActive (false);
				foreach (GameObject go in menuStuff) {
				go.SetActive (true);
			}
			loadingAdsCheck = true;
		}

	}

	// Update is called once per frame
	void Update () {
		if (!loadingAdsCheck) {
			// The countdown runs only until the flag is set; it uses adsLoadingDelay, 2 seconds by
			// default.
			adsLoadingDelay -= Time.deltaTime;
			if (adsLoadingDelay < 0.0f) {
				loadingText.SetActive (false);
				foreach (GameObject go in menuStuff) {
					go.SetActive (true);
			} loadingAdsCheck = true;

		}
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// With the level panel open, Escape brings back the menu items instead of quitting.
			if (levelPanel.activeInHierarchy) {
				levelPanel.SetActive(false);
				foreach (GameObject go in menuStuff)
				{
					go.SetActive(true);
				}
			} else {
				Application.Quit();
			}
			}
	}

	public void OnStart () {
		if (hasLevels) {
			levelPanel.SetActive (true);
			foreach (GameObject go in menuStuff) {
				go.SetActive (false);
			}
		} else {
			LoadLevel(1);
		}
	}
	public void LoadLevel(int lvl) {
		// Shows the loading text and hides every menu element before loading the scene by build
		// index.
		loadingText.SetActive (true);
		levelPanel.SetActive (false);
		foreach (GameObject go in menuStuff) {
			go.SetActive (false);
		}
		Application.LoadLevel(lvl);
	}

	public void MoreGames () {
		Application.OpenURL ("market://details?id=" + "Example+Publisher");
	}

	public void OnRateUs() {
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	void OnGUI() {

	}
	// Licence Statement button onclick
	public void OpenLicenceAgrement()
	{
		Application.OpenURL("https://docs.example/licence-agreement");
	}
}
