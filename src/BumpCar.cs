/*
 * When this object collides with one tagged Enemy, it spawns an explosion at its own pose and
 * destroys itself.
 */
using UnityEngine;

public class BumpCar : MonoBehaviour {

	public GameObject ExplosionPrefab;

	void OnCollisionEnter(Collision collision) {
		
		if(collision.collider.gameObject.tag == "Enemy")
				{
                    Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                    Destroy(gameObject);
                }
 
    }
}
