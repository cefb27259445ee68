/*
 * Melee enemy that damages the player while the shared hold-range flag is set and on contact, and
 * dies to a bullet, adding a point.
 */
using UnityEngine;

public class Skeleton : MonoBehaviour
{
    public Rigidbody2D rb;
    public ParticleSystem blood;
    public player player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void FixedUpdate()
    {
        // folowTarget.hit is static, so any follower holding range sets it, and this then
        // subtracts 10 on every physics step rather than once.
        if(folowTarget.hit==true)
        {
            player.TakeDamage(10);
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("player"))
        {
            // The player's own handler also subtracts 30 when touching an object tagged
            // "skeleton".
            player.TakeDamage(30);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        switch(other.gameObject.tag)
        {
            case "bullet":

                Instantiate(blood, rb.GetComponent<Transform>().position, Quaternion.identity);
                
                if (player.currenthealth > 0)
                {

                    ScoreScript.scoreValue += 1;

                }
                Debug.Log("değdi");
                Destroy(other.gameObject);
                Destroy(gameObject);
                break;
        }
    }

}
