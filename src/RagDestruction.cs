/*
 * Drives the crashed car's wreck. SetVelocity gives its sideways push and spin, and Update
 * overwrites the Rigidbody velocity every frame until the wreck is behind z = −13 in GAME or the
 * level enters GAMEOVER.
 */
using UnityEngine;

public class RagDestruction : MonoBehaviour {

    static float force = 10;
	private float rforce = 10;
    void Update() {
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
		{
			 if( transform.position.z < -13)
		    {
           		Destroy(gameObject);
				return;
		    }
		}else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			Destroy(gameObject);
		}	
		
        // Sets the velocity to the sideways push, a fifth of it upward, and the fixed z force of
        // 10; for example, rforce 15 gives (15, 3, 10).
        GetComponent<Rigidbody>().velocity = new Vector3(rforce, rforce/5f, force);
    }
	
	public void SetVelocity(float rforce,float angular) {
		this.rforce = rforce;
		// The spin is about the x axis, using the negated angular argument.
		GetComponent<Rigidbody>().velocity = new Vector3(rforce, 0f, force);
		GetComponent<Rigidbody>().angularVelocity = new Vector3(-angular, 0f, 0f);
	}
}
