using UnityEngine;

/// <summary>
/// Slower variant: 2.5 * 1 = 2.5 units per second along local z.
/// </summary>
public class otherCarsMove1 : MonoBehaviour {

	public float speed =1f;
	public float maxStretch=2.5f;
	float curStretch;
	
	// Use this for initialization
	void Start () {
		curStretch=maxStretch;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		curStretch = Mathf.MoveTowards(curStretch, maxStretch, Time.deltaTime * speed);	
		
		
		
		transform.Translate(0,0, curStretch *Time.deltaTime * speed);
		
	}
}
