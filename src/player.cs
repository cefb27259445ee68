/*
 * Top-down player in which Update reads movement, mouse aim, fire and dash input, and FixedUpdate
 * applies movement and dashes, regenerates stamina and triggers game over. Health is static, so
 * enemies read it without a reference. Triggers handle fireballs and healer pickups, and
 * collisions handle skeletons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class player : MonoBehaviour
{
    public int maxHealth = 100;
    public int maxStamina = 100;
    public ParticleSystem healing;
    public AudioSource playerhit;
    public float moveSpeed;
    public Rigidbody2D rb;
    public Camera SceneCamera;
    public Gun gun;
    /// <summary>
    /// Static, so it is shared across instances and survives scene loads until Start resets it.
    /// </summary>
    public static int currenthealth;
    public int currentstamina;
    Vector2 mousePosition;
    Vector2 moveDirection;
    public HealtBar healtbar;
    public StaminaBar staminabar;
    public float interpolationPeriod=1f;
    
    
    public gameoverscreen gameoverscreen;

    /// <summary>
    /// Set by Update on a Shift press and cleared on every physics step, so a press is used at most
    /// by the next FixedUpdate.
    /// </summary>
    bool dashing;
    public float restingmax;
    float restx;

    public float Dashspeed;
    public AudioSource playerheal;
    public float dashAmount;
    
    float time;

    
    
    // Start is called before the first frame update
    void Start()
    {
        currentstamina = maxStamina;
        currenthealth=maxHealth;
        healtbar.SetMaxHealth(maxHealth);
        staminabar.SetMaxStamina(maxStamina);
    }
    
    // Update is called once per frame
    void Update()
    {
      
        
        ProcessInputs();
    }

    void FixedUpdate()
    {
        Move();
        

        // A dash needs more than 20 stamina, so exactly 20 is not enough; an unaffordable dash
        // request is dropped.
        if(dashing && currentstamina > 20)
        {
            Dash(20);
        }
        dashing = false;

        
         
        // Accumulates physics time; each time it reaches interpolationPeriod (default one second)
        // the counter restarts and stamina regenerates if below maximum.
        time += Time.deltaTime;
        if (time >= interpolationPeriod)
        {
          
            time = 0f;
            if(currentstamina < maxStamina)
            {
                // Adds 10, capped at the maximum, for example 95 becomes 100.
                rest(10);
            }

        }

        // Runs on every physics step while health is below 1, so Setup is called repeatedly.
        if(currenthealth <1)
        {
            gameoverscreen.Setup();
        }

    }

    void ProcessInputs()
    {

        float moveX = Input.GetAxisRaw("Horizontal");
        float moveY = Input.GetAxisRaw("Vertical");

        if(Input.GetMouseButtonDown(0))
        {
            gun.Fire();

        }
        
        if(Input.GetKeyDown(KeyCode.LeftShift))
        {
            dashing = true;
            
        }
       
        

           
        
        // Normalizing keeps diagonal speed equal to straight speed; for example, (1,1) becomes
        // about (0.71,0.71).
        moveDirection = new Vector3(moveX, moveY).normalized;

        mousePosition = SceneCamera.ScreenToWorldPoint(Input.mousePosition);
        
    }
    
    void Move()
    {
        rb.velocity = new Vector2(moveDirection.x* moveSpeed, moveDirection.y* moveSpeed);


        Vector2 lookDir =mousePosition - rb.position;
        // Subtracting 90 points the sprite's up axis at the mouse: with the mouse directly to the
        // right, atan2 gives 0, so the rotation is -90.
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg - 90f;

        rb.rotation = angle;


    }

    public void TakeDamage(int damage)
    {
        // Not clamped, so health can drop below zero.
        currenthealth -= damage;
        healtbar.SetHealth(currenthealth);
    }

    public void Heal(int heal)
    {
        currenthealth += heal;
        healtbar.SetHealth(currenthealth);
    }

    public void rest(int rest)
    {
        currentstamina = Mathf.Min(currentstamina + rest, maxStamina);
        staminabar.SetStamina(currentstamina);
    }

    public void Dash(int stamina)
    {
        // The displacement is dashAmount times the fixed step, so dashAmount 500 at 0.02 s moves
        // 10 units. With no movement input it moves nowhere but still costs stamina.
        rb.MovePosition(rb.position + moveDirection * dashAmount*  Time.fixedDeltaTime);
        currentstamina-=20;
        staminabar.SetStamina(currentstamina);
        dashing = false;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("fireball"))
        {
            playerhit.Play();
            TakeDamage(20);
            // Only exactly zero triggers game over here; FixedUpdate's below-1 check also covers
            // negative health.
            if (currenthealth == 0)
            {
                gameoverscreen.Setup();
            }
        }
        if(collision.CompareTag("healer"))
        {
            Instantiate(healing, rb.GetComponent<Transform>().position, Quaternion.identity);
            // At 80 or less, 20 is added; above 80, health goes straight to the maximum, so 90
            // becomes 100.
            if(currenthealth<=80)
            { 
                Destroy(collision.gameObject);
                Heal(20);
                playerheal.Play();
            }
            else
            {
                Destroy(collision.gameObject);
                currenthealth = maxHealth;
                healtbar.SetHealth(currenthealth);
                playerheal.Play();

            }

        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("skeleton"))
        {
            TakeDamage(30);
            playerhit.Play();
        }
    }



    
}
