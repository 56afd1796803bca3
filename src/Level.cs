/*
 * Holds one level's bomb targets, bomb count, countdown and start pose. Init moves the pigeon to
 * this object's transform and activates the targets.
 */
using UnityEngine;
using System.Collections.Generic;
public class Level : MonoBehaviour {

	public List<GameObject> bombTrig;

	public GameObject pigeon;


	public GameObject[] bombTiggers;

	public int bombAmount;
	public static int currentLevel = 0;

	public bool lastLevel;
	public GameObject finalTrigger;
    public float timer = 30;
    private float[] timers = { 30, 30, 50, 80, 80 };


    public void Start()
    {
        // The scene index minus one picks the countdown, so scene 3 gets timers[2] = 50; other
        // scenes keep the inspector value.
        if (Application.loadedLevel - 1 < timers.Length)
            timer = timers[Application.loadedLevel - 1];
    }

    public void Init(GameObject pigeon)
	{
		pigeon.transform.position = transform.position;
		pigeon.transform.rotation = transform.rotation;

		if (bombTiggers.Length > 0)
		{
			foreach (GameObject ob in bombTiggers)
				ob.SetActive (true);
		}
	}
}
