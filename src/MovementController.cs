/*
 * Drives two paired players and every object tagged "Imitate" from one shared pair of velocities.
 * The direction methods set a held flag and step the matching velocity by aceleration times frame
 * time, and the Not methods clear that flag. Update eases an axis back toward zero only while
 * neither of its two flags is set. Each change is pushed to both players' playerController, but
 * bots receive it on the swapped axis.
 */
using UnityEngine;
using System.Collections.Generic;

public class MovementController : MonoBehaviour {
	public GameObject black;
	public GameObject white;

	public GameObject[] bots;
	public List<GameObject> inverseBots = new List<GameObject>();
	public int botCounter;
	
	public bool up;
	public bool down;
	public bool right;
	public bool left;

	public float maxSpeed;
	public float aceleration;
	
	public float vVelocity;
	public float hVelocity;
	

	private void Start(){

		// Bots are gathered once at start, so objects tagged later are not picked up, and
		// destroyed ones remain as null entries; that is why the loops below check for null.
		bots = GameObject.FindGameObjectsWithTag("Imitate");

	}
	
	private void Update() {
		//vertical
		if(!up && !down){
			if(vVelocity>0){
				
				// Example: aceleration 2, a 0.5 s frame and vVelocity 0.6 give -0.4, which the
				// clamp below turns into 0, so easing never flips the direction.
				vVelocity-= aceleration * Time.deltaTime;
				
				if(vVelocity < 0){
					vVelocity = 0;
				}
			}
			else if(vVelocity < 0){
				
				vVelocity+= aceleration * Time.deltaTime;
				
				if(vVelocity > 0){
					vVelocity = 0;
				}
			}
			
			black.GetComponent<playerController>().verticalMovement = vVelocity;
			white.GetComponent<playerController>().verticalMovement = vVelocity;
			
			for (int i = 0; i < bots.Length; i++) {
				if(bots[i] != null){
					// Bots mirror the axes: vertical velocity drives their horizontal movement.
					bots[i].GetComponent<playerController>().horizontalMovement = vVelocity;
				}
			}


		}
		
		//horizontal
		if(!left && !right){
			if(hVelocity>0){
				
				hVelocity-= aceleration * Time.deltaTime;
				
				if(hVelocity < 0){
					hVelocity = 0;
				}
			}
			else if(hVelocity < 0){
				
				hVelocity+= aceleration * Time.deltaTime;
				
				if(hVelocity > 0){
					hVelocity = 0;
				}
			}
			
			black.GetComponent<playerController>().horizontalMovement = hVelocity;
			white.GetComponent<playerController>().horizontalMovement = hVelocity;
			
			for (int i = 0; i < bots.Length; i++) {
				if(bots[i] != null){
					// Likewise, horizontal velocity drives the bots' vertical movement.
					bots[i].GetComponent<playerController>().verticalMovement = hVelocity;
				}
			}
		}

	}
	
	public void AddBot(GameObject bot){

	}
	
	private void Up(){
		up = true;
		
		// The cap is tested before adding, so vVelocity may pass maxSpeed by at most one frame's
		// step.
		if(vVelocity < maxSpeed){
			vVelocity += aceleration * Time.deltaTime;
			
			black.GetComponent<playerController>().verticalMovement = vVelocity;
			white.GetComponent<playerController>().verticalMovement = vVelocity;
			for (int i = 0; i < bots.Length; i++) {
				if(bots[i] != null){
					
					bots[i].GetComponent<playerController>().horizontalMovement = vVelocity;
				}
			}
		}
	}
	
	private void NotUp(){
		// Clearing the flag lets Update start easing the vertical axis, provided down is also
		// clear.
		if (up)	up = false;
	}
	
	private void Down(){
		down = true;
		
		// Mirror of Up, with -maxSpeed as the lower bound.
		if(vVelocity > -maxSpeed){
			vVelocity -= aceleration * Time.deltaTime;
			
			black.GetComponent<playerController>().verticalMovement = vVelocity;
			white.GetComponent<playerController>().verticalMovement = vVelocity;
			for (int i = 0; i < bots.Length; i++) {
				if(bots[i] != null){
					
					bots[i].GetComponent<playerController>().horizontalMovement = vVelocity;
				}
			}
		}
	}
	
	private void NotDown(){
		if(down) down = false;
	}
	
	private void Right(){
		right = true;
		
		if(hVelocity < maxSpeed){
			hVelocity += aceleration * Time.deltaTime;
			
			black.GetComponent<playerController>().horizontalMovement = hVelocity;
			white.GetComponent<playerController>().horizontalMovement = hVelocity;
			for (int i = 0; i < bots.Length; i++) {
				if(bots[i] != null){					
					bots[i].GetComponent<playerController>().verticalMovement = hVelocity;
				}
			}
		}
		
	}
	
	private void NotRight(){
		if(right) right = false;
	}
	
	private void Left(){
		left = true;
		
		if(hVelocity > -maxSpeed){
			hVelocity -= aceleration * Time.deltaTime;
			
			black.GetComponent<playerController>().horizontalMovement = hVelocity;
			white.GetComponent<playerController>().horizontalMovement = hVelocity;
			for (int i = 0; i < bots.Length; i++) {
				if(bots[i] != null){					
					bots[i].GetComponent<playerController>().verticalMovement = hVelocity;
				}
			}
		}
	}
	
	private void NotLeft(){
		if(left) left = false;	
	}
}
