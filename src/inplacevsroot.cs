using UnityEngine;




/// <summary>
/// At start enables exactly one of the two stego objects, each with about 50% chance.
/// </summary>
public class inplacevsroot: MonoBehaviour {

	
	public GameObject stego_INPLACE;

	public GameObject stego_ROOT;


	// Use this for initialization


	void Start () {

		// Range(0,100) on ints returns 0..99, so values below 50 give an even split.
		if (Random.Range(0,100) < 50) {
			
			stego_INPLACE.SetActive(true);
			

		} else {

			stego_ROOT.SetActive(true);
		}


	}
	
	// Update is called once per frame

	void Update () {





	
	}
	

}
