using UnityEngine;

public class king : MonoBehaviour
{
    public player player;
    public float maxHealth;
    float currentHealth;
    public ParticleSystem explode;

    public Rigidbody2D detector;
    public ParticleSystem blood;
    public Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
       
    }

    // Update is called once per frame
    void Update()
    {
        // With 20 damage per hit and, for example, a maximum health of 100, the king dies on the
        // fifth hit.
        if (currentHealth <=0)
        {

            Destroy(gameObject);

        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "bullet":

                Instantiate(blood, rb.GetComponent<Transform>().position, Quaternion.identity);
                
                Debug.Log("değdi");
                Destroy(other.gameObject);
                // Each bullet removes 20 health, and the bullet itself is destroyed.
                currentHealth-=20;
                break;
        }


    }
}
