using UnityEngine;

public class PlayerHitMe : MonoBehaviour {

	public GameObject ExplosionPrefab;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only this object is destroyed on touching the Player. The explosion takes its pose.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		
		if(collision.collider.gameObject.tag == "Player")
				{
                    Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                    Destroy(gameObject);
                }
 
    }
}
