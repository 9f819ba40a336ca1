using UnityEngine;

/// <summary>
/// Pooled cactus on the bank; it comes toward the player at the road's speed while active.
/// </summary>
public class Cactus : MonoBehaviour {
	
	public bool isActive;
	
	private float speed;
	
	void Update() {
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME && isActive)
		{
			if ( transform.position.z < LevelManager.disablerPoint ) 
			{
				isActive = false;
				return;
			}
			transform.position += new Vector3(0f, 0f, -speed * Time.deltaTime);
		}
	}
	
	public void Activate(Vector3 position, float speed)
	{
		transform.position = position;
		this.speed = speed;
		isActive = true;
	}
	
	public void setSpeed(float speed)
	{
		this.speed = speed;
	}
}
