/*
 * A pooled pickup. While active in GAME it slides along −z with gravity through its
 * CharacterController, and it returns itself to the pool once it passes
 * LevelManager.disablerPoint. Desactive parks it at x = −120 with its particles off; Activate
 * places it at a spawn point.
 */
using UnityEngine;
using System.Collections;

public class PowerUp : MonoBehaviour {
	
	public CharacterController controller;
	
	public float speedAcceleration;

	private Vector3 linearVector;
	
	public ParticleSystem starsystem;
	
	/// <summary>
	/// LevelManager reads this to find a free pool slot.
	/// </summary>
	public bool isActive;
	
	void Awake()
	{
		// Pickups start inactive and parked, so pre-made instances wait until CallAddOn activates
		// them.
		Desactive();
	}

	void Update() {
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
		{	
			if(isActive) {
	      		starsystem.enableEmission = true;
				if ( transform.position.z < LevelManager.disablerPoint ) 
				{
					Desactive();
					return;
				}
				
				linearVector = Vector3.zero;
				
			
				linearVector.z -= speedAcceleration  * Time.deltaTime;
						
				linearVector.y +=  Physics.gravity.y * Time.deltaTime;
			
				controller.Move(linearVector);
			}		
			
		}
		else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			// A crash clears every pickup, while a menu exit leaves them in place.
			if(LevelManager.Instance.isStop == false)
			{
				Desactive();
			}
		}
	}
	
	public void Activate(Vector3 position)
	{
		transform.position = position;
		isActive = true;
		
	}
	
	public void Desactive()
	{		
		isActive = false;
		starsystem.enableEmission = false;
		transform.position = new Vector3(-120f,0f,0f);
	}
	
	public void CallDestroy()
	{
		Desactive();
	}
	
	public IEnumerator CallDestroyDelayed()
	{
		yield return new WaitForSeconds(0.5f);
		Desactive();
	}
}
