using UnityEngine;

/// <summary>
/// Falls downward at a random speed and loops back to the top.
/// </summary>
public class Enemy1 : MonoBehaviour {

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
		// Translate uses local space, so "down" turns with the enemy's rotation.
		transform.Translate(Vector3.down * translation); //enemy moving from up to down

		//if < -5 move enemy back to position and spawn again
		if(transform.position.y <= -5.0f)
		{
				SetPositionAndSpeed();
		}

	}

	/// <summary>
	/// Respawns at y=8, random x in [-8, 8], z=0. At speed 4, reaching y=-5 (13 units) takes 3.25
	/// s.
	/// </summary>
	public void SetPositionAndSpeed()
	{
		//Set speed as random spawn point and speed
		currentSpeed = Random.RandomRange(MinSpeed,MaxSpeed); //speed
			
		
		y = 8; //y axis position
		z = 0; //z axis position
		x = Random.RandomRange(-8.0f,8.0f);
		transform.position = new Vector3(x,y,z);

	} 

}
