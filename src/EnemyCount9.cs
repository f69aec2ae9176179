using UnityEngine;

public class EnemyCount9 : MonoBehaviour
{
	void Update ()
	{
		GameObject go = GameObject.FindWithTag("Enemy");
 
        // Stays true every frame once no Enemy-tagged object is left, so the load is called again
        // each frame.
        if(go == null)
        {
            //No enemy, so go to the next scene
            ChangeLevelNine();
        }
	} 


	private void ChangeLevelNine ()
	{
		
		AutoFade.LoadLevel(11, 3, 1, Color.black);
	
	}
}
