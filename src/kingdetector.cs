/*
 * Follows the king's position each frame. The first time the player touches it, by collision or
 * trigger, it spawns an explosion, deals 100 damage and removes only itself, leaving the king.
 */
using UnityEngine;

public class kingdetector : MonoBehaviour
{
    public player player;
    public Rigidbody2D rb;
    public ParticleSystem explode;
    public GameObject king;
  

    // Start is called before the first frame update
    void Start()
    {

        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("player"))
        {

            Instantiate(explode, rb.GetComponent<Transform>().position, Quaternion.identity);
            Debug.Log("boom");
            // 100 equals the player's default maximum health, so from full health this drops it to
            // zero.
            player.TakeDamage(100);
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("player"))
        {

            Instantiate(explode, rb.GetComponent<Transform>().position, Quaternion.identity);
            Debug.Log("boom");
            player.TakeDamage(100);
            Destroy(gameObject);
        }

    }
    // Update is called once per frame
    void Update()
    {
        rb.transform.position = king.GetComponent<Transform>().position;
    }
}
