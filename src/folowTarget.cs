/*
 * Moves its object toward the player until it is within stopping distance and backs away inside
 * retreat distance. It publishes static shooting and hit flags, shared by every instance and read
 * by enemies and skeletons.
 */
using UnityEngine;

public class folowTarget : MonoBehaviour
{
    public float chaserSpeed;
    public float stopingDistance;
    public float retreatDistance;

    private Transform target;
    public static bool shooting;
    public static bool hit;
    
    // Start is called before the first frame update
    void Start()
    {
       
        target = GameObject.FindGameObjectWithTag("player").GetComponent<Transform>();
    }

    
    void Update()
    {
       // With stopingDistance 5 and retreatDistance 2, a distance of 7 chases, 3 holds and sets
       // both flags, and 1 backs off. A distance exactly on either boundary matches no branch and
       // leaves the flags as they were.
       if(Vector2.Distance(transform.position, target.position)> stopingDistance)
        {
            transform.position = Vector2.MoveTowards(transform.position, target.position, chaserSpeed * Time.deltaTime);
            shooting = false;
            hit = false;

        }
        else if(Vector2.Distance(transform.position, target.position) < stopingDistance && Vector2.Distance(transform.position, target.position) > retreatDistance)
        {
            transform.position = transform.position;
            shooting = true;
            hit = true; 
        }
        else if (Vector2.Distance(transform.position, target.position) < retreatDistance)
        {
            // The negative step makes MoveTowards move away from the target.
            transform.position = Vector2.MoveTowards(transform.position, target.position, -chaserSpeed * Time.deltaTime);
            shooting = true;
        }

    }
}
