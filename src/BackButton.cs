using UnityEngine;

public class BackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Quits on Escape release; Application.Quit does nothing inside the editor.
	/// </summary>
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
