using UnityEngine;

/// <summary>
/// Moves along local x rather than z, at 2 * 1.5 = 3 units per second.
/// </summary>
public class otherCarsMove2 : MonoBehaviour {

	public float speed =1.5f;
	public float maxStretch=2f;
	float curStretch;
	
	// Use this for initialization
	void Start () {
		curStretch=maxStretch;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		curStretch = Mathf.MoveTowards(curStretch, maxStretch, Time.deltaTime * speed);	
		
		transform.Translate(curStretch *Time.deltaTime * speed,0, 0);
		
	}
}
