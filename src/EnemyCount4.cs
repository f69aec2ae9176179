using UnityEngine;

public class EnemyCount4 : MonoBehaviour
{
	void Update ()
	{
		GameObject go = GameObject.FindWithTag("Enemy");
 
        // Stays true every frame once no Enemy-tagged object is left, so the load is called again
        // each frame.
        if(go == null)
        {
            //No enemy, so go to the next scene
            ChangeLevelFour();
        }
	} 


	private void ChangeLevelFour ()
	{
		
		AutoFade.LoadLevel(6, 3, 1, Color.black);
	
	}
}
