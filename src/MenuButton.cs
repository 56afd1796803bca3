using UnityEngine;

public class MenuButton : MonoBehaviour {
	public GameObject loadingPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnMenu();
		}
	}

	/// <summary>
	/// The loading panel is shown after the load call, which takes effect at the end of the frame.
	/// </summary>
	public void OnMenu() {
		Application.LoadLevel(0);
		loadingPanel.SetActive (true);
	}
}
