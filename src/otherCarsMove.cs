using UnityEngine;

/// <summary>
/// Drives forward at a constant maxStretch * speed, e.g. 2 * 1.5 = 3 units/s.
/// </summary>
public class otherCarsMove : MonoBehaviour {

	public float speed =1.5f;
	public float maxStretch=2f;
	float curStretch;

	// Use this for initialization
	void Start () {
		curStretch=maxStretch;
	}
	
	// Update is called once per frame
	void Update () {
								
		// curStretch starts at maxStretch, so this keeps it there unless changed elsewhere.
		curStretch = Mathf.MoveTowards(curStretch, maxStretch, Time.deltaTime * speed);	

		transform.Translate(0,0, curStretch *Time.deltaTime * speed);
		
	}
}
