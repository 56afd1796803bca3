/*
 * Ends the round as failed when the pigeon enters or leaves this trigger volume, depending on
 * triggerOption.
 */
using UnityEngine;

public class FailTrigger : MonoBehaviour 
{ 
	public enum TrigOptions
	{
		OnEnter,
		OnExit
	}
	
	
	public TrigOptions triggerOption;
		
	void OnTriggerEnter (Collider col) 
	{
		if (triggerOption == TrigOptions.OnEnter)
		{
			// Checking the root object lets any child collider of the pigeon count, not only the
			// object that holds the script.
			if (col.transform.root.GetComponent<PigeonCharacterScript2> () != null) 
			{
				GameObject.FindObjectOfType<GamePigeon> ().OnBadTrigger ();
			}
		}
	}
	
	void OnTriggerExit (Collider col) 
	{
		if (triggerOption == TrigOptions.OnExit)
		{
			if (col.transform.root.GetComponent<PigeonCharacterScript2> () != null) 
			{
				GameObject.FindObjectOfType<GamePigeon> ().OnBadTrigger ();
				Debug.LogError("trigger out "+col.gameObject.name);
			}
		}
	}
}
