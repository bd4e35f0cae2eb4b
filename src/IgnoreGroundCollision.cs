/*
 * Stops physics collisions between this object and anything tagged Ground, starting from their
 * first contact.
 */
using UnityEngine;

public class IgnoreGroundCollision : MonoBehaviour {
	
	public GameObject Ground;
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Ground"){
			Physics.IgnoreCollision(collision.collider, collider) ;
		}
	}
}
