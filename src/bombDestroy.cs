/*
 * When one of the three named cars enters this trigger, a copy of this object is placed farther
 * along z and the original is destroyed.
 */
using UnityEngine;

public class bombDestroy : MonoBehaviour {

	public int far=300;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="car-coupe-blue" || col.gameObject.name=="car-coupe-blue 1" || col.gameObject.name=="car-coupe-blue 2"  )
		{
			// With far=300, an object at z=50 reappears at z=350, keeping the same x and y.
			Instantiate(gameObject, new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,transform.position.z+far), Quaternion.identity);
			Destroy(gameObject);

		}
	}
}
