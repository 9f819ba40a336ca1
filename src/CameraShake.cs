using UnityEngine;

/// <summary>
/// Shakes the camera up and down for a moment; followPlayerCS owns the same camera's x.
/// </summary>
public class CameraShake : MonoBehaviour {
	
	public float shakeTime = 0.3f;
	public float shakeAmount = 0.2f;
	
	private float timer;
	private float restY;
	
	public void Shake()
	{
		if (timer <= 0f)
		{
			restY = transform.position.y;
		}
		timer = shakeTime;
	}
	
	void Update () {
		if (timer <= 0f)
		{
			return;
		}
		timer -= Time.deltaTime;
		Vector3 position = transform.position;
		position.y = (timer > 0f) ? restY + Random.Range(-shakeAmount, shakeAmount) : restY;
		transform.position = position;
	}
}
