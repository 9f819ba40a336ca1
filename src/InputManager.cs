using UnityEngine;

/// <summary>
/// Touches, tilt and the arrow keys, as the game reads them.
/// </summary>
public class InputManager : MonoBehaviour {
	
	private static InputManager instance;
	
	public static InputManager Instance 
	{
		get
		{
			return instance;
		}
	}
	
	void Awake () 
	{
		instance = this;
	}
	
	/// <summary>
	/// A touch that begins this frame inside r; Unity reports a touch as the left mouse button.
	/// </summary>
	public bool GetTouchOn(Rect r)
	{
		return Input.GetMouseButtonDown(0) && r.Contains(Input.mousePosition);
	}
	
	public float GetAccelerometer()
	{
		return Input.acceleration.x;
	}
	
	public bool GetLeftPressed()
	{
		return Input.GetKey(KeyCode.LeftArrow);
	}
	
	public bool GetRightPressed()
	{
		return Input.GetKey(KeyCode.RightArrow);
	}
}
