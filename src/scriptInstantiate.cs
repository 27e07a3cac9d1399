/*
 * Spawns the assigned ins object 30 units ahead of this object on world z whenever it collides
 * with, or enters the trigger of, the object with the one matching name.
 */
using UnityEngine;

public class scriptInstantiate : MonoBehaviour {
	
	public GameObject ins;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Instant()
	{
		// The spawn height is fixed at 0.1, whatever this object's own y is.
		Instantiate(ins, new Vector3(transform.position.x,0.1f,transform.position.z+30), Quaternion.identity);

	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name=="GameObjectInstantiate")
		{
			Instant();
		}
	}
	void OnTriggerEnter(Collider nesne)
	{
		if(nesne.gameObject.name=="GameObjectInstantiate")
		{
			Instant();
		}
	}


}
