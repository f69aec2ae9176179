using UnityEngine;

public class MenuScript : MonoBehaviour {

	public Texture playButton;
	public bool play=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI()
	{
		
		if(GUI.Button(new Rect(200,200,100,100), playButton))
		{
			// Stops a second click from starting the load again before the scene changes.
			if(play==false)
			{
				AutoFade.LoadLevel(2, 5, 1, Color.black);
				play=true;
			}
		}
		
		
	}
	
//*************************************************************************
}
