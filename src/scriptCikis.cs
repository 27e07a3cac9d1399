using UnityEngine;

public class scriptCikis : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		}		
	// Update is called once per frame
	void Update () {
	
	
		
		// Escape is also the Android back key, so this quits the app.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

	}
}
