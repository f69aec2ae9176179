using UnityEngine;

/// <summary>
/// Flies left at a random speed and loops back to the right edge.
/// </summary>
public class Enemy : MonoBehaviour {

	public float MinSpeed;
	public float MaxSpeed;
	public float currentSpeed;
	private float x;  //store x position
	private float y;  //store y position
	private float z;

	void Start () {

		//Set speed as random spawn point and speed
		SetPositionAndSpeed();
	
	}
	
	// Update is called once per frame
	void Update () {

		float translation = currentSpeed * Time.deltaTime;
		// Translate uses local space, so "left" turns with the enemy's rotation.
		transform.Translate(Vector3.left * translation); //enemy moving from right to left

		//if < -5 move enemy back to the right start position and spawn again
		if(transform.position.x <= -5.0f)
		{
				SetPositionAndSpeed();
		}

	}

	/// <summary>
	/// Respawns at x=19, random y in [-9, 9], z=0. At speed 6, reaching x=-5 (24 units) takes 4 s.
	/// </summary>
	public void SetPositionAndSpeed()
	{
		//Set speed as random spawn point and speed
		currentSpeed = Random.RandomRange(MinSpeed,MaxSpeed); //speed
			
		y = Random.RandomRange(-9.0f,9.0f);  //y axis position
		z = 0; //z axis position
		x = 19; //x axis position
		transform.position = new Vector3(x,y,z);

	} 

}
