/*
 * Spins this pickup while it orbits the target. After three seconds it also drifts along its local
 * negative z. When one of the three named cars touches it, the pickup hides and is re-enabled five
 * seconds later.
 */
using UnityEngine;

public class scriptGold : MonoBehaviour {

	float countdown=3;

	public Transform target;

	// Use this for initialization
	void Start () {
		gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		countdown=countdown-Time.deltaTime;
		transform.Rotate(0, 0, Time.deltaTime * 360 * 0.5f);
		// countdown is never reset, so once three seconds pass, the drift continues every frame.
		if(countdown<=0)
		{
			transform.Translate (0,0,-Time.smoothDeltaTime);
		}
		transform.RotateAround(target.position, Vector3.up, 150 * Time.deltaTime);
	
	}
	void TheseGoldActivesTrue()
	{
		gameObject.SetActive(true);
	}
	void OnTriggerEnter(Collider col)
	{

		if(col.gameObject.name=="car-coupe-blue" || col.gameObject.name=="car-coupe-blue 1"  || col.gameObject.name=="car-coupe-blue 2"   )
		{
			gameObject.SetActive(false);
		
			Invoke("TheseGoldActivesTrue",5);
		}
	}
}
