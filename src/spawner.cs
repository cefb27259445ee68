/*
 * A coroutine spawns an enemy and a skeleton together, and the delay shrinks after each wave. A
 * per-frame countdown spawns healer pickups, and the king is placed at a random point at startup.
 * All positions are drawn uniformly within a fixed box around the world origin rather than around
 * the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spawner : MonoBehaviour
{
    public GameObject king;
    public GameObject healer;
    public GameObject enemy;
    public GameObject skeleton;
    Vector2 screenbounds;

    public float spawntimeEnemy;
    public float spawntimeHealer;
    public float starttBetweenHealer;

    
    private float tBetweenHealer;

    Transform target;

    // Start is called before the first frame update
    void Start()
    {
       
        target = GameObject.FindGameObjectWithTag("player").GetComponent<Transform>();
        // Starting at zero, the first healer spawns on the second frame: frame one drops the timer
        // below zero, and frame two spawns a healer and reloads the timer.
        tBetweenHealer =0f;
        screenbounds = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 2.8f, Screen.height * 2.8f));
        // The bounds used are ±32 on x and ±18 on y in world units.
        screenbounds = new Vector2(32, 18);
        StartCoroutine(spawn());
        king.transform.position = new Vector2(Random.Range(-screenbounds.x, screenbounds.x), Random.Range(-screenbounds.y, screenbounds.y));


    }

    // Update is called once per frame
    void Update()
    {
        if(tBetweenHealer<0)
        {
            spawnHealer();
            tBetweenHealer = starttBetweenHealer;
            Debug.Log("canbastı");
        }
        else
        {
            tBetweenHealer -= Time.deltaTime;

        }
    }

   void spawnKing()
    {
        
        Instantiate(king);
        king.transform.position = new Vector2(Random.Range(-screenbounds.x, screenbounds.x), Random.Range(-screenbounds.y, screenbounds.y));
        
    }

    
    void spawnEnemy()
    {
       
        var newEnemy = Instantiate(enemy);
        newEnemy.transform.position = new Vector2(Random.Range(-screenbounds.x, screenbounds.x), Random.Range(-screenbounds.y, screenbounds.y));
    }
    
    void spawnHealer()
    {
        var newHealer = Instantiate(healer);

        newHealer.transform.position = new Vector2(Random.Range(-screenbounds.x, screenbounds.x), Random.Range(-screenbounds.y, screenbounds.y)); 
    }

    void spawnSkeleton()
    {
        var newSkeleton = Instantiate(skeleton);

        newSkeleton.transform.position = new Vector2(Random.Range(-screenbounds.x, screenbounds.x), Random.Range(-screenbounds.y, screenbounds.y));
    }

    IEnumerator spawn()
    {
        while(true)
        {

          
            // The first wave waits the full initial delay.
            yield return new WaitForSeconds(spawntimeEnemy);
           
            spawnEnemy();
            spawnSkeleton();

            // Once the delay would fall below zero it is set to 0.3 seconds.
            if (spawntimeEnemy- 2*Time.deltaTime < 0)
            {
                spawntimeEnemy = 0.3f;
            }
            else
            {
                // Each wave shortens the delay by twice the current frame time, so 2 s with a 0.02
                // s frame becomes 1.96 s.
                spawntimeEnemy -= 2*Time.deltaTime;



            }

        }
    
    }
}
