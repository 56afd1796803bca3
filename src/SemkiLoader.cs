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
			Instantiate (semkaPrefab, transform.position + new Vector3 (Random.Range (-radOfSemkas.x, radOfSemkas.x), Random.Range (-radOfSemkas.y, radOfSemkas.y), Random.Range (-radOfSemkas.z, radOfSemkas.z)), Quaternion.identity);
		} 
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
