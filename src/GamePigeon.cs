/*
 * Runs one level. It selects the level object by the static Level.currentLevel index, counts down
 * that level's timer, tracks the remaining bomb targets and shows the pause, win and fail windows.
 * Every end state hides the game GUI and sets Time.timeScale to 0, and each button handler sets it
 * back to 1. Triggers in the scene report through OnBadTrigger, OnFinalTrigger and the bomb
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class GamePigeon : MonoBehaviour 
{
	public static GamePigeon instance;

	public GameObject pauseWindow;
	public GameObject winWindow;
	public GameObject failWindow;
	public GameObject failNoBomsWindow;
	public GameObject gameGui;

	public GameObject nextLevelButton;
	public GameObject bombButton;
	public Text bombsAmount;

	public Level[] levels;
	public Level currentLevel;

	public GameObject pigeonInstance;
	public GameObject pigeonPrefab;
	public GameObject bobm;
	public Vector3 bombOffset;

	public Vector3 camOffset = new Vector3(0,0.71f,0);
	public Camera cam;

	public bool freeWorld;

	public Text timer;
	bool optimitaionCheck;
	string timerString = "";

	void Awake()
	{
		// Deactivates every FailTrigger object before any Start runs, so their fail checks stay
		// off unless something reactivates them.
		foreach (FailTrigger trig in FindObjectsOfType<FailTrigger>())
			trig.gameObject.SetActive (false);
	}
	void Start () 
	{
		currentLevel = levels [Level.currentLevel];
		cam = Camera.main;
		// Targets tagged "BombTaret" are copied into bombTrig, which OnBombInBombTrigger shrinks;
		// the level is won when that list becomes empty.
		currentLevel.bombTiggers = GameObject.FindGameObjectsWithTag ("BombTaret");
		
		foreach (GameObject ob in currentLevel.bombTiggers)
			currentLevel.bombTrig.Add (ob);

		pauseWindow.SetActive (false);
		winWindow.SetActive (false);
		failWindow.SetActive (false);
		failNoBomsWindow.SetActive (false);

		if (currentLevel.lastLevel)
			nextLevelButton.SetActive (false);

		if (currentLevel.bombTrig.Count == 0)
			bombButton.SetActive (false);
		else
			bombButton.SetActive (true);

		bombsAmount.gameObject.SetActive (true);

		timer = bombsAmount.transform.parent.Find ("Timer").GetComponent<Text> ();
		timer.gameObject.SetActive (false);

		Time.timeScale = 1;

	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape) && Time.timeScale != 0)
			OnPressPause ();

		if (!freeWorld)
		{
			// The countdown uses scaled time, so it stops while paused; once it drops below 0 it
			// fails the level and is pinned at -100.
			currentLevel.timer -= Time.deltaTime;

			if (currentLevel.timer <0)
			{
				OnBadTrigger();
				currentLevel.timer = -100f; 
			}
			else
			{
				// Rounds to whole seconds, so 12.6 shows as "13 s left".
				timerString = Mathf.RoundToInt(currentLevel.timer).ToString() + " s left" + Environment.NewLine;
			}
		}

		
		UpdateBombAmount ();


	}


	void LateUpdate()
	{
		if (pigeonInstance != null)
		cam.transform.LookAt (pigeonInstance.transform.Find ("Dummy005"));
	}

	public void OnBadTrigger()
	{
		gameGui.SetActive (false);
		Time.timeScale = 0;
		failWindow.SetActive (true);
	}

	public void OnFinalTrigger()
	{
		gameGui.SetActive (false);
		Time.timeScale = 0;
		// Free-world mode stops time but shows no win window and unlocks nothing.
		if (freeWorld)
			return;

		winWindow.SetActive (true);
		// Marks the next scene's build index as unlocked, so finishing scene 2 writes key "3".
		string st = (Application.loadedLevel + 1).ToString();
		if (!PlayerPrefs.HasKey (st) && PlayerPrefs.GetString (st) != "Unclocked")
			PlayerPrefs.SetString (st, "Unclocked");
	}

	public void OnBomb()
	{
		if (currentLevel.bombAmount > 0)
		{
			currentLevel.bombAmount--;
			GameObject bom = Instantiate (bobm)as GameObject;

			// Stops the new bomb from colliding with the pigeon it spawns next to.
			Physics.IgnoreCollision (pigeonInstance.GetComponent<CapsuleCollider> (), bom.GetComponent<MeshCollider> ());

			// Parenting briefly turns bombOffset into a position relative to the pigeon, and
			// detaching then leaves the bomb free in world space.
			bom.transform.parent = pigeonInstance.transform;
			bom.transform.localPosition = bombOffset;
			bom.transform.parent = null;
		}
	}


	void UpdateBombAmount()
	{
		string str1 = string.Empty, str2 = string.Empty;

		// Empty counts are left out, so 2 targets and 1 bomb give "2 cars" and "1 bombs" on
		// separate lines under the timer.
		if (currentLevel.bombTrig.Count > 0)
			str1 = currentLevel.bombTrig.Count.ToString () + " cars" + Environment.NewLine;

		if (currentLevel.bombAmount > 0)
			str2 = currentLevel.bombAmount.ToString ()+ " bombs";

		bombsAmount.text = timerString+str1+str2;
	}

	public void OnBombInBombTrigger (GameObject trigger)
	{
		Debug.Log ("OnBombInBombTrigger");

		currentLevel.bombTrig.Remove (trigger);

		if (currentLevel.bombTrig.Count == 0  && !freeWorld)
		{
			OnFinalTrigger ();

			// pobedil
		}
	}

	public void OnBombOutBombTrigger ()
	{
		// Fails with the out-of-bombs window when fewer bombs remain than targets, for example 1
		// bomb for 2 targets.
		if (currentLevel.bombAmount < currentLevel.bombTrig.Count  && !freeWorld) 
		{
			OnRunOutOfBombs ();
		}

		Debug.Log ("OnBombOutBombTrigger. Active triggers: "+currentLevel.bombTrig.Count);
	}

	public void OnRunOutOfBombs ()
	{
		gameGui.SetActive (false);
		Time.timeScale = 0;
		failNoBomsWindow.SetActive (true);
	}



	public void OnPressRetry ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnPressMainMenu ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	public void OnPressResume ()
	{
		Time.timeScale = 1;
		pauseWindow.SetActive (false);
		winWindow.SetActive (false);
		failWindow.SetActive (false);
		failNoBomsWindow.SetActive (false);
		gameGui.SetActive (true);
	}

	public void OnPressNextLevel ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void OnPressPause()
	{
		gameGui.SetActive (false);
		Time.timeScale = 0;
		pauseWindow.SetActive (true);
	}

	void LoadLevel(int level)
	{
		cam.transform.parent = transform;
		Level.currentLevel = level;
		currentLevel = levels [level];

		foreach (Level l in levels)
		{
			l.gameObject.SetActive (false);
		}
		currentLevel.gameObject.SetActive (true);

		Application.LoadLevel (level);

		currentLevel .Init (pigeonInstance);
	}
}
