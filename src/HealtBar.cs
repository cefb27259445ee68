/*
 * Keeps a health slider hovering one unit above its target and sets its maximum and current values
 * on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealtBar : MonoBehaviour
{
    public Slider slider;

    public GameObject target;
    public Rigidbody2D rb;

    public void SetMaxHealth(int health)
    {
        
        // The maximum is set before the value because the slider clamps its value to its range.
        slider.maxValue = health;
        slider.value=health;

        
    }

    public void SetHealth(int health)
    {
        slider.value= health;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector2(target.transform.position.x, target.transform.position.y+1f);
        rb.rotation = 0;
    }
}
