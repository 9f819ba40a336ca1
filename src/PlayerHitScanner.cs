/*
 * Routes trigger hits by tag. An enemy crashes the player; coins, sacks and ammo credit the player
 * and return the pickup, found on the collider's parent, to its pool.
 */
using UnityEngine;

public class PlayerHitScanner : MonoBehaviour {
	
	public Player player;
	
	void OnTriggerEnter(Collider collider) {
	
		if(collider.gameObject.tag == "Enemy") {
            player.ApplyDamage();
			Debug.Log("Collider");
			return;
		}else if (collider.gameObject.tag == "Coin")
		{
			player.AddCoin();
			// A coin disappears after a 0.5 s delay and also makes the car jump.
			StartCoroutine(collider.transform.parent.GetComponent<PowerUp>().CallDestroyDelayed());
			player.Jump();
			return;
		}else if (collider.gameObject.tag == "Sack")
		{
			player.AddSack();
			collider.transform.parent.GetComponent<PowerUp>().CallDestroy();
			return;
		}else if (collider.gameObject.tag == "Ammo")
		{
			player.AddAmmo();
			collider.transform.parent.GetComponent<PowerUp>().CallDestroy();
			return;
		}
	}
}
