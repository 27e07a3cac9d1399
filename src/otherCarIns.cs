using UnityEngine;

public class otherCarIns : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
	
		// On reaching the bridge, respawns a copy 12 units back along x.
		if(col.gameObject.name=="GameObject_BRIDGE")
		{ Instantiate(gameObject, new Vector3(gameObject.transform.position.x-12,gameObject.transform.position.y,transform.position.z), Quaternion.identity);
			Destroy(gameObject);
		}
		
			
	}
}
