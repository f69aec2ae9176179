using UnityEngine;

public class EnemyCount8 : MonoBehaviour
{
	void Update ()
	{
		GameObject go = GameObject.FindWithTag("Enemy");
 
        // Stays true every frame once no Enemy-tagged object is left, so the load is called again
        // each frame.
        if(go == null)
        {
            //No enemy, so go to the next scene
            ChangeLevelEight();
        }
	} 


	private void ChangeLevelEight ()
	{
		
		AutoFade.LoadLevel(10, 3, 1, Color.black);
	
	}
}
