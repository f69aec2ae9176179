using UnityEngine;

public class EnemyCount : MonoBehaviour
{
	void Update ()
	{
		GameObject go = GameObject.FindWithTag("Enemy");
 
        // Stays true every frame once no Enemy-tagged object is left, so the load is called again
        // each frame.
        if(go == null)
        {
            //No enemy, so go to the next scene
            ChangeLevelOne();
        }
	} 


	private void ChangeLevelOne ()
	{
		
		AutoFade.LoadLevel(3, 3, 1, Color.black);
	
	}
}
