/*
 * Eases this object's x toward the spawned player car while that player is working, keeping y and
 * z unchanged.
 */
using UnityEngine;

public class followPlayerCS : MonoBehaviour {

	public Player player;
	public float playerPosXDamp;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if (!player && GameObject.Find("PlayerCar(Clone)")) {
		player = GameObject.Find("PlayerCar(Clone)").GetComponent<Player>();
		}
		if (player) {
		if (player.Working) {
		// playerPosXDamp carries SmoothDamp's velocity between frames, and 0.1f is the smoothing
		// time in seconds.
		transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, player.transform.position.x, ref playerPosXDamp, 0.1f), transform.position.y, transform.position.z);
			}
		}
	}
}
