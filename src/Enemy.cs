using UnityEngine;

/// <summary>
/// Pooled oncoming traffic; it drives toward the player while active and is parked at x = 50 when not.
/// </summary>
public class Enemy : MonoBehaviour {
	
	public CharacterController controller;
	
	public bool isActive;
	
	private float speed;
	
	private Vector3 linearVector;
	
	void Update() {
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
		{
			if(isActive) {
				if ( transform.position.z < LevelManager.disablerPoint ) 
				{
					init(transform.position.z);
					return;
				}
				
				linearVector = Vector3.zero;
				linearVector.z -= speed * Time.deltaTime;
				linearVector.y += Physics.gravity.y * Time.deltaTime;
				controller.Move(linearVector);
			}
		}
		else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			// As with the pickups, a return to the menu mid-run keeps the traffic in place.
			if(LevelManager.Instance.isStop == false)
			{
				init(transform.position.z);
			}
		}
	}
	
	public void Activate(Vector3 position, float speed)
	{
		transform.position = position;
		this.speed = speed;
		isActive = true;
	}
	
	/// <summary>
	/// Stops it where it is, at a crash.
	/// </summary>
	public void stopCars()
	{
		speed = 0f;
	}
	
	/// <summary>
	/// Takes it out of play, parked at x = 50 and the given z.
	/// </summary>
	public void init(float z)
	{
		isActive = false;
		speed = 0f;
		transform.position = new Vector3(50f, 0f, z);
	}
	
	void OnTriggerEnter(Collider collider) {
		// A laser hit scores and takes both the laser and this enemy out.
		if (collider.gameObject.tag == "Laser")
		{
			Player.Instance.AddExpCoin();
			Destroy(collider.gameObject);
			init(transform.position.z);
		}
	}
}
