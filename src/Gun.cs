/*
 * Spawns the bullet prefab at the fire point and launches it with one impulse.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{    
    public Rigidbody2D player;

    public GameObject bullet;

    public Transform firePoint;

    public float fireForce;
    
    public void Fire()
    {
        GameObject newBullet= Instantiate(bullet, firePoint.position, firePoint.rotation);

        Rigidbody2D rb = newBullet.GetComponent<Rigidbody2D>();

        // Fires along firePoint.up, the axis that player.Move turns toward the mouse.
        rb.AddForce(firePoint.up * fireForce, ForceMode2D.Impulse);
    }
}
