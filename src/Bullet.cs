/*
 * Removes a fired bullet when its trigger touches an object tagged "wall"; other tags pass through
 * unaffected.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public Rigidbody2D rb;
	public float knocback;

	// Use this for initialization
	void Start () {
		

	}


	void OnTriggerEnter2D(Collider2D other)
	{
		switch (other.gameObject.tag)
		{ 
			case "wall":
				Destroy(gameObject); 
                break;
				
            
		}
	}
}
