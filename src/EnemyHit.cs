using UnityEngine;

public class EnemyHit : MonoBehaviour {

	public GameObject ExplosionPrefab;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a trigger collider. Only this object is destroyed, at its own pose.
	/// </summary>
	void OnTriggerEnter (Collider otherObject) 
	{
			if(otherObject.tag == "Enemy")
            {
                Instantiate(ExplosionPrefab, transform.position, transform.rotation);
				Destroy(gameObject);
            }
    }

}
