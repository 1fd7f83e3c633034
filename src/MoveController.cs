/*
 * Turns a mouse press-and-release swipe into a one-tile hop along world x or z. ProcessInput
 * squashes the object while the button is held and, on release, sets targetPosition and the move
 * flag. Update then calls Move each frame until the hop ends. Globals flags gate input and block
 * directions, and Globals.Goal of 1 triggers SquashWin.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System;
using UnityEngine.EventSystems;

[Serializable]
public class MoveController : MonoBehaviour {
	
	public float MovingSpeed = 100f;
	
	private Vector3 swipeStartPosition;
	private Vector3 swipeEndPosition;
	public Vector3 swipeDirection;
	private bool swipeStarted;
	
	private bool move;
	private bool jump;
	private Vector3 targetPosition;
	private float moveTime;
	private Vector3 startPosition;
	private Vector3 startForward;
	
	public int distance;
	
	private Vector3 startScale;
	public AudioClip Stepper;
	public int splitpause;
	
	

	/// <summary>
	/// Both the press and release checks require splitpause, so input is ignored until about 0.01 s
	/// after Start.
	/// </summary>
	public IEnumerator SplitPauser (){
		yield return new WaitForSeconds (0.01f);
		splitpause = 1;
		}
	
	public virtual  void  Start (){
		startScale = transform.localScale;
		StartCoroutine (SplitPauser());
		}
	  // Update is called every frame, if the MonoBehaviour is enabled.
	
	public virtual  void  Update (){
		// While a hop runs, ProcessInput is skipped, so no swipe can begin or end mid-move.
		if(move ==true)
		Move ();
		else
		ProcessInput();
		if(Globals.Goal == 1)
		SquashWin();
		}
	
	public virtual  void  ProcessInput (){
		if(EventSystem.current.currentSelectedGameObject == null)
		{//To tell if UI menu button is clicked on and if it has done so Input is negated on player.
		if(Input.GetMouseButtonDown(0) && splitpause == 1 && Globals.Goal == 0 && Globals.OnPlatform == 1 && Globals.Looking == 0 && Globals.UIaction == 0) {
			swipeStarted = true;
			swipeStartPosition = Input.mousePosition;
			}
			if(swipeStarted ==true)
			Squash();
		if(Input.GetMouseButtonUp(0) && swipeStarted == true && splitpause == 1 && Globals.Goal == 0 && Globals.OnPlatform == 1 && Globals.Looking == 0 && Globals.UIaction == 0) {
			swipeStarted = false;
			swipeEndPosition = Input.mousePosition;
			swipeDirection = swipeEndPosition - swipeStartPosition;
			swipeDirection.Normalize ();
			
			// transform swipe move into one tile movement.
			//Moved up and down was classed as left and right whilst on particular camera angle. Corrects this issue for level (change this if new level camera rotation).........
			if(Mathf.Abs(swipeDirection.x) >= Mathf.Abs(swipeDirection.y)){
				swipeDirection.x = 0;
			
  }else
				swipeDirection.y = 0;
			// Example: a swipe of (60, 80) normalizes to (0.6, 0.8); |x| < |y| zeroes y, x rounds
			// to 1 and z to 0, a step along +x. The kept value is the smaller component, so it can
			// round to 0 and leave a zero direction.
			swipeDirection.x = Mathf.RoundToInt (swipeDirection.x);
			swipeDirection.z = Mathf.RoundToInt (swipeDirection.y);

			swipeDirection.y = 0;
			
			
			// With distance 10 and direction (1, 0, 0), the target lies 10 units along world x.
			targetPosition = transform.position + swipeDirection * distance;
			move = true;
			jump = true;
			startPosition = transform.position;
			startForward = transform.forward;
			
				
			// If cube can't move in this direction - do nothing.
			// custom checks - on level (Through Globals);
		}
		}
	}
	
	public virtual  void  Move (){
		// The check runs only while moveTime is 0, so a matching blocked direction or "Lift"
		// cancels the hop before it starts; "up" blocks z == -1 and "down" blocks z == 1.
		if(Globals.CantMoveDirection == "right" && swipeDirection.x == 1 && moveTime == 0 || Globals.CantMoveDirection == "left" && swipeDirection.x == -1 && moveTime == 0 || Globals.CantMoveDirection == "up" 
			                   && swipeDirection.z == -1 && moveTime == 0 || Globals.CantMoveDirection == "down" && swipeDirection.z == 1 && moveTime == 0 || Globals.CantMoveDirection == "Lift" && moveTime == 0){
									   swipeStarted = false;
									   move = false;
									   jump = false;
									   
										 }
		else{
			// Example: MovingSpeed 100, distance 10 and deltaTime 0.02 add 0.2 per frame, so the
			// hop takes about five frames.
			moveTime += Time.deltaTime * MovingSpeed / distance;
			transform.position = Vector3.Lerp(startPosition, targetPosition, moveTime);
			transform.forward = Vector3.Slerp(startForward, swipeDirection, moveTime);
			transform.localScale = Vector3.Slerp(transform.localScale, startScale, moveTime);
			// Position is recomputed from startPosition each frame, so this +1 does not build up
			// within a hop; the object rides one unit above the path.
			transform.position = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z);
					if(moveTime > 1f)
						{
						move = false;
						moveTime = 0;
					}
					// A zero direction turns the object to face 180 degrees around y instead of
					// stepping.
					if(swipeDirection.x == 0 && swipeDirection.z == 0){
						transform.rotation = Quaternion.Euler(0, 180, 0);
						
						}	
				}
	}
	
	public virtual  void  Squash (){
				if(Globals.NoSquash ==false){
				// Each axis changes by 2 * deltaTime of its current size per frame until y reaches
				// 0.8 and x and z reach 1.2 of startScale; the last step can pass these limits.
				if(transform.localScale.y > startScale.y * 0.8f){
				transform.localScale = new Vector3 (transform.localScale.x ,transform.localScale.y - transform.localScale.y*Time.deltaTime * 2,transform.localScale.z);
								}
				if(transform.localScale.x < startScale.x * 1.2f){
				transform.localScale = new Vector3 (transform.localScale.x + transform.localScale.x*Time.deltaTime * 2,transform.localScale.y ,transform.localScale.z);
								}
				if(transform.localScale.z < startScale.z * 1.2f){
				transform.localScale = new Vector3 (transform.localScale.x,transform.localScale.y  ,transform.localScale.z + transform.localScale.z*Time.deltaTime * 2);
					}
				}
				}
	
	/// <summary>
	/// Runs every frame while Globals.Goal is 1, stretching y and thinning x and z with no limit.
	/// </summary>
	public virtual  void  SquashWin (){
		transform.localScale = new Vector3 (transform.localScale.x ,transform.localScale.y + transform.localScale.y*Time.deltaTime * 2,transform.localScale.z);
		transform.localScale = new Vector3 (transform.localScale.x - transform.localScale.x*Time.deltaTime * 2,transform.localScale.y ,transform.localScale.z);
		transform.localScale = new Vector3 (transform.localScale.x ,transform.localScale.y  ,transform.localScale.z - transform.localScale.z*Time.deltaTime * 2);
				}
	
	public virtual  void  OnCollisionEnter ( Collision collision  ){
				}
	}
