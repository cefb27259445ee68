/*
 * Ranged enemy that aims at the object tagged "player" and fires projectiles on a countdown while
 * the shared shooting flag is set. It removes itself once boss mode starts, and a bullet kills it
 * with a blood effect and a point of score.
 */
using UnityEngine;

public class enemy : MonoBehaviour
{
    public Rigidbody2D rb;
    public ParticleSystem blood;
    public AudioSource enemyhit;
    public GameObject projectile;
    public float startTimebtwShots;
    public float fireSpeed;
    private float timeBtwShots;

    private Transform target;
    Vector2 direction;

    // Start is called before the first frame update
    void Start()
    {
        timeBtwShots = startTimebtwShots;
    }

    // Update is called once per frame
    void Update()
    {
        if (BossFight.bossfight == true)
        {
            Destroy(gameObject);
        }

        target = GameObject.FindGameObjectWithTag("player").GetComponent<Transform>();

        direction = (Vector2)target.position - (Vector2)transform.position;
        // While shooting is false the timer keeps falling below zero, so a shot fires on the first
        // frame the flag turns true.
        if(timeBtwShots< 0 && folowTarget.shooting==true)
        {
            
       
            
            fireball(); 
            timeBtwShots = startTimebtwShots;
        }
        else
        {
            timeBtwShots -= Time.deltaTime;
        }
         

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "bullet":

                Instantiate(blood, rb.GetComponent<Transform>().position, Quaternion.identity);
                enemyhit.Play();
                // A point is awarded only while the player's static health is above zero.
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

    public void fireball()
    {
        GameObject EnemyBullet = Instantiate(projectile, transform.position, Quaternion.identity);

        Rigidbody2D rb = EnemyBullet.GetComponent<Rigidbody2D>();

        // The direction is the raw offset, so the impulse grows with distance: 5 units away with
        // fireSpeed 2 gives an impulse of 10.
        rb.AddForce(direction * fireSpeed, ForceMode2D.Impulse);
    }
}
