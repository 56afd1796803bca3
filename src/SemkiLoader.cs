using UnityEngine;

public class SemkiLoader : MonoBehaviour {
	public int semkiAmount;
	public GameObject semkaPrefab;
	public Vector3 radOfSemkas = Vector3.one;

	// Use this for initialization
	void Start () 
	{
		for (int i =0; i<semkiAmount;i++)
		{

		} 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
