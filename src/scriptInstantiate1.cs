using UnityEngine;

public class scriptInstantiate1 : MonoBehaviour {
	
	public GameObject ins;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Spawns ins 50 units ahead on z at a fixed height.
	/// </summary>
	void Instant()
	{
		Instantiate(ins, new Vector3(transform.position.x,-0.235f,transform.position.z+50), Quaternion.identity);

		
	}
	
	void OnTriggerEnter(Collider nesne)
	{
		if(nesne.gameObject.name=="Cube_car-hatchback-violet")
		{
			Instant();
		}
	}

}
