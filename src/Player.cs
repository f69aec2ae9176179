using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public float PlayerSpeed;
	public GameObject ProjectilePrefab;

	/// <summary>
	/// Statics are shared by every Player and outlive scene loads.
	/// </summary>
	public static int Score;
	public static int Lives = 3;
	public GameObject ExplosionPrefab;

	/// <summary>
	/// Starts as Playing, the first enum value.
	/// </summary>
	private State state;

	private enum State {
		Playing,
		Explosion,
		Invincible
	}

	public static int Missed;
	public Font f;
	private float shipInvisibleTime = 1.5f;
	private float shipMoveOnToScreenSpeed = 5.0f;
	private int blinkCount = 0;
	private float blinkRate = 0.5f;
	private float numberOfTimeBlinks = 10.0f;
	
//*****************************************************************************

	void Awake()
	{
		Score=0;
		// Replaces the initialiser's 3, so each Player that wakes starts with 4 lives.
		Lives=4;
		Missed=0;
	}

	void Update () {
		
		// In Explosion the ship can't move or fire. Invincible still allows both.
		if(state != State.Explosion)
		{     
			// Raw axis is -1, 0 or 1. At speed 10 and 60 fps that is about 0.17 units per frame.
			float translation = Input.GetAxisRaw("Horizontal") * PlayerSpeed * Time.deltaTime;
			// Local forward, so sideways motion depends on the ship's rotation.
			transform.Translate(Vector3.forward * translation);
				
			//Bounds Player to screen
			if(transform.position.x <= -9)
			{
					// Keeps x inside [-9, 9].
					transform.position = new Vector3(-9,transform.position.y,transform.position.z);
			}
				else if(transform.position.x >= 9)
			{
					transform.position = new Vector3(9,transform.position.y,transform.position.z);
			}
		
			//Fire Projectiles
			if(Input.GetButtonDown("Fire1"))
			{
						//Set projectile y position to not spawn over player
						Vector3 projectilePosition = new Vector3(transform.position.x, transform.position.y + ((transform.localScale.y) / 2));

						//Instantiate projectile
						Instantiate(ProjectilePrefab, projectilePosition, Quaternion.identity);
			}
		
		
		}

	}

	
//****************************************************************************

	void OnGUI()
	{	
		//Display score
		GUI.color = Color.yellow;
		GUI.Label(new Rect(10,10,120,80), "Score: " + Score.ToString());
		
		
		//Display lives
		GUI.Label(new Rect(10,30,60,80), "Lives: " + Lives.ToString());		
		// Set after the labels are drawn, so it takes effect on the next GUI pass.
		GUI.skin.font = f; 
		
	}
	
//**********************************************************************************
		
	void OnTriggerEnter (Collider otherObject) 
	{		
			// Hits count only while Playing, so none land during explosion or blinking.
			if(otherObject.tag == "enemy" && state == State.Playing)//if player is hit
			{
			
				Lives--;

				Enemy tempEnemy = otherObject.gameObject.GetComponent("Enemy") as Enemy; 
				// Sends the enemy back to its spawn so it doesn't stay overlapping the ship.
				tempEnemy.SetPositionAndSpeed();
	
				
				StartCoroutine(DestroyShip()); //player ship destroyed, invincibility begins
			}
				
    }
	
//**********************************************************************************

	IEnumerator DestroyShip()
	{
		state = State.Explosion;
		
		//Instantiate explosion
		Instantiate(ExplosionPrefab, transform.position, Quaternion.identity);

		//Hide ship renderer
		renderer.enabled = false;
		
		//Puts ship position outside of main camera
	 	transform.position = new Vector3(0,-1.9f,transform.position.z);
				
		//Stops ship moving 
		yield return new WaitForSeconds(shipInvisibleTime);
		
		//If lives left respawn ship at bottom of screen
		if (Lives > 0)
		{		
				//show ship renderer
				renderer.enabled = true;
			
				//Move ship on until blinks required to make invincible are achieved
				while(transform.position.y < -6.0f)
				{
						// Rises 5 units per second.
						float amtToMove = shipMoveOnToScreenSpeed * Time.deltaTime;
						transform.position = new Vector3(0,transform.position.y + amtToMove,transform.position.z);
						yield return 0;
				}

				state = State.Invincible;// Player is invincible time


				//Blink ship whilst invincible
				while(blinkCount < numberOfTimeBlinks)
				{
						// Toggles every 0.5 s. Ten visible phases take about 10 s and leave the
						// ship shown.
						renderer.enabled = !renderer.enabled; //switch between invisible and visible
				
						//Increase blink count
						if(renderer.enabled)
						{
								blinkCount++;
						}

						//wait for .5 seconds before repetin
						yield return new WaitForSeconds(blinkRate);

				}	
				
				// Reset so the next respawn blinks the full count again.
				blinkCount = 0;
				state = State.Playing;
			
		} else {
			
			// Runs only once no lives remain after the wait.
			Application.LoadLevel(11); 
		}
	
		
	}

}
