/*
 * Draws a centered end screen with immediate-mode GUI: a head image, a tail image, a restart
 * button and an exit button, all shrunk by one shared factor so the stack fits. Start measures the
 * textures once, and each OnGUI pass recomputes the factor from the current screen size. It then
 * lays the pieces out from the top of a centered rectangle and handles clicks.
 */
using UnityEngine;


public class GUIFixedScale : MonoBehaviour {
	private const float DEFAULT_DPI = 160.0f;
	public Texture2D imgHead;
	public Texture2D imgTail;
	public Texture2D btnRestartOn;
	public Texture2D btnRestartOff;
	public Texture2D btnExitOn;
	public Texture2D btnExitOff;
	private float maxWidth;
	private float maxHeight;
	private float scale = 1;
	private float allScale;
	private float maxScaleWidth;
	private float maxScaleHeight;
	private float adsHeight;
	private GUIContent contentButton;

	void Start(){
		// Band reserved above and below, in pixels; OnGUI subtracts it twice from the screen
		// height.
		adsHeight = DpToPixel(50);
		maxHeight = imgHead.height + btnRestartOn.height + btnExitOn.height;
		maxWidth = Mathf.Max(Mathf.Max(Mathf.Max(imgHead.width, imgTail.width), btnRestartOn.width), btnExitOn.width);
		contentButton = new GUIContent ();
	}

	static private float GetDPI() {
		// A dpi of zero means none was reported, so the 160 baseline applies and the scale is 1.
		return (Screen.dpi == 0.0) ? DEFAULT_DPI: Screen.dpi;
	}
	
	static private float GetScale() {
		return GetDPI() / DEFAULT_DPI;
	}
	
	public int DpToPixel(int dp)	{
		// Adding 0.5 before the cast rounds the result; 50 dp at 320 dpi gives 100.5, stored as
		// 100.
		return (int) (dp * GetScale() + 0.5f);
	}
	
	public int DpToPixel(float dp)	{
		return (int) (dp * GetScale() + 0.5f);
	}


	void OnGUI()
	{
		if (!this.gameObject.activeSelf) {
			return;
		}
		// The larger ratio wins so both axes fit; 1200 px of content with 1000 px free gives 1.2,
		// drawn at 1/1.2.
		allScale = Mathf.Max (maxHeight / (Screen.height - 2*adsHeight),  maxWidth / Screen.width);
		// Clamping at 1 means the panel only shrinks.
		if (allScale < 1.0f)
			allScale = 1.0f;
		maxScaleHeight = maxHeight / allScale;
		maxScaleWidth = maxWidth / allScale;
		scale = 1.0f / allScale;
		float scrW = Screen.width / 2;
		float scrH = Screen.height / 2;
		Rect drawRect = new Rect (scrW - maxScaleWidth/2, scrH - maxScaleHeight / 2, maxScaleWidth, maxScaleHeight);
		float w = imgHead.width * scale;
		float h = imgHead.height * scale;
		Rect headRect = new Rect (scrW - w / 2, drawRect.yMin, w, h);
		GUI.DrawTexture (headRect, imgHead);
		float w2 = imgTail.width * scale;
		float h2 = imgTail.height * scale;
		Rect tailRect = new Rect (scrW - w2 / 2, headRect.yMax, w2, h2);
		GUI.DrawTexture (tailRect, imgTail);
		float w3 = btnRestartOn.width * scale;
		float h3 = btnRestartOn.height * scale;
		Rect btnRestartRect = new Rect (scrW - w3 / 2, headRect.yMax, w3, h3);
		GUIStyle style = new GUIStyle ();
		style.normal.background = btnRestartOff;
		style.active.background = btnRestartOn;
		if (GUI.Button (btnRestartRect, contentButton, style)) {
			// Forwards the press to the onClick listeners of a UI Button on this same object.
			this.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		}

		float w4 = btnExitOn.width * scale;
		float h4 = btnExitOn.height * scale;
		Rect btnExitRect = new Rect (scrW - w4 / 2, btnRestartRect.yMax, w4, h4);
		GUIStyle exit_style = new GUIStyle ();
		exit_style.normal.background = btnExitOff;
		exit_style.active.background = btnExitOn;
		if (GUI.Button (btnExitRect, contentButton, exit_style)) {
			Application.LoadLevel ("Menu");
		}
	}

	void Update () {
	
	}
}
