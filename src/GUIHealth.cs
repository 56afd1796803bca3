/*
 * Each GUI pass draws three player tank icons stacked down the left edge and three enemy icons
 * down the right edge, reusing one rectangle.
 */
using UnityEngine;

public class GUIHealth : MonoBehaviour {
	public Texture2D tankPlayer;
	public Texture2D tankEnemy;
	private Rect healthRect;

	// Use this for initialization
	void Start (){
	
	}
	
	void OnGUI() {
		for (int i = 0; i < 3; i++) {
			healthRect.Set (0, tankPlayer.height * i, tankPlayer.width, tankPlayer.height);
			GUI.DrawTexture(healthRect, tankPlayer);
		}
		for (int i = 0; i < 3; i++) {
			healthRect.Set (Screen.width - tankEnemy.width, tankEnemy.height * i, tankEnemy.width, tankEnemy.height);
			GUI.DrawTexture(healthRect, tankEnemy);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
