using UnityEngine;

public class EnemyCount2 : MonoBehaviour
{
	void Update ()
	{
		GameObject go = GameObject.FindWithTag("Enemy");
 
        // Stays true every frame once no Enemy-tagged object is left, so the load is called again
        // each frame.
        if(go == null)
        {
            //No enemy, so go to the next scene
            ChangeLevelTwo();
        }
	} 


	private void ChangeLevelTwo ()
	{
		
		AutoFade.LoadLevel(4, 3, 1, Color.black);
	
	}
}
