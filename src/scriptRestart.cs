using UnityEngine;

public class scriptRestart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Scene names must match the build settings; Car1 loads the same scene.
	/// </summary>
	public void RestartGame()
	{
		Application.LoadLevel("asd");
	}
	public void Car1()
	{
		Application.LoadLevel("asd");
	}
	public void Car2()
	{
		Application.LoadLevel("asd 1");
	}
	public void Car3()
	{
		Application.LoadLevel("asd 2");
	}
}
