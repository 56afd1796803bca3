using UnityEngine;

public class Arrowmovement : MonoBehaviour {

    public GameObject player;
    GameObject plane2;

    public Vector3 offset;



    // Use this for initialization
    void Start () {
	 
        // Taken once at start, so the arrow keeps this world-space offset and does not rotate with
        // the player.
        offset = transform.position - player.transform.position;
        

	}
	
	// Update is called once per frame
	void Update () {

        

        transform.position = player.transform.position + offset;
        transform.LookAt(player.transform);

    }
}
