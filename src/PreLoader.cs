/*
 * Stretches the banner one pixel past every screen edge and loads scene 1 once bannerTime seconds
 * have passed.
 */
using UnityEngine;

public class PreLoader : MonoBehaviour {
	
	private float timer;
	public GUITexture banner;
	public float bannerTime = 0.5f;
	
	void Awake () 
	{
		banner.pixelInset = new Rect(-1, -1, Screen.width + 2, Screen.height + 2); 
	 	timer = 0;
	}
	
	void Update () {
		timer += Time.deltaTime;
		if (timer > bannerTime) 
		{
			Application.LoadLevel(1);
		}
	}
	
	
}
