/*
 * Forwards a UI button click to the pigeon singleton by invoking the method whose name matches
 * this button's GameObject name.
 */
using UnityEngine;

public class OnClickLazy : MonoBehaviour 
{
	void Start () 
	{
		transform.GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => {ButtonClicked();});
	}

	void ButtonClicked()
	{
		PigeonCharacterScript2.instance.Invoke (gameObject.name, 0f);
	}

	void FixedUpdate()
	{
		// The Hop and Eat buttons hide their image and children while the pigeon flies, and update
		// only when the visible state disagrees with isFlying.
		if ((gameObject.name == "Hop" || gameObject.name == "Eat") && 
		    PigeonCharacterScript2.instance.isFlying == gameObject.GetComponent<UnityEngine.UI.Image> ().isActiveAndEnabled)
		{
			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = !PigeonCharacterScript2.instance.isFlying;
			for (int i =0; i< transform.childCount;i++)
				transform.GetChild (i).gameObject.SetActive (!PigeonCharacterScript2.instance.isFlying);
		}
	}

}
