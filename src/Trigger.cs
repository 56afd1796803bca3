/*
 * Reports a win to the GamePigeon on the object named Game when the pigeon enters a final-type
 * trigger.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	
	public enum TriggerType {final, };
	public TriggerType typeOfTrigger ;
	
	void OnTriggerEnter (Collider other)
	{
		if(other.GetComponent<PigeonCharacterScript2>() != null && typeOfTrigger == TriggerType.final)
			GameObject.Find ("Game").GetComponent<GamePigeon> ().OnFinalTrigger ();
	}

}
