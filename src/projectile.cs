using UnityEngine;

public class projectile : MonoBehaviour
{
    public float fireSpeed;
    public Rigidbody2D rb;
    Vector2 direction;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// The projectile is destroyed only when it touches the player; damage is handled by the
    /// player's trigger on the "fireball" tag.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("player"))
        {
            DestroyProjectile();
            
        }
    }
    void DestroyProjectile()
    {
        Destroy(gameObject);
    }
}
