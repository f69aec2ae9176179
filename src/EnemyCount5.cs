using UnityEngine;

public class EnemyCount5 : MonoBehaviour
{
	void Update ()
	{
		GameObject go = GameObject.FindWithTag("Enemy");
 
        // Stays true every frame once no Enemy-tagged object is left, so the load is called again
        // each frame.
        if(go == null)
        {
            //No enemy, so go to the next scene
            ChangeLevelFive();
        }
	} 


	private void ChangeLevelFive ()
	{
		
		AutoFade.LoadLevel(7, 3, 1, Color.black);
	
	}
}
