/*
 * Keeps this object at its target's position every frame and destroys itself once the target is
 * gone.
 */
using UnityEngine;

public class Projetor : MonoBehaviour {
	public Transform target;
	
    void Update() {
        // Unity's bool test on the Transform is also false once the target object has been
        // destroyed.
        if(target) {
            transform.position = target.position;
        } else {
            Destroy(gameObject);
        }
    }
    
    public void Set(Transform target) {
        this.target = target;
    }
}
