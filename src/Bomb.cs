using UnityEngine;

/// <summary>
/// The bomb prefab's script: a car's trigger counts as a hit, anything solid as a miss, which ends the
/// bomb.
/// </summary>
public class Bomb : MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "BombTaret")
			GameObject.FindObjectOfType<GamePigeon> ().OnBombInBombTrigger (other.gameObject);
	}

	void OnCollisionEnter (Collision other)
	{
		GameObject.FindObjectOfType<GamePigeon> ().OnBombOutBombTrigger ();
		Destroy (gameObject);
	}
}
