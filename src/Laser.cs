using UnityEngine;

/// <summary>
/// The player's shot: flies toward +z until it is past the spawn distance, or the run ends.
/// </summary>
public class Laser : MonoBehaviour {
	
	public float speed = 60f;
	
	void Update() {
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER
			|| transform.position.z > LevelManager.Instance.spawndistance)
		{
			Destroy(gameObject);
			return;
		}
		transform.position += Vector3.forward * speed * Time.deltaTime;
	}
}
