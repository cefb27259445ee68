using UnityEngine;
using UnityEngine.UI;

public class StaminaBar : MonoBehaviour
{
    public Slider slider;

    public GameObject target;
    public Rigidbody2D rb;

    /// <summary>
    /// The parameter is a stamina value despite its name; both the maximum and the current value
    /// are set to it.
    /// </summary>
    public void SetMaxStamina(int health)
    {

        slider.maxValue = health;
        slider.value = health;


    }

    public void SetStamina(int health)
    {
        slider.value = health;
    }

    // Update is called once per frame
    void Update()
    {
        // The bar sits two units left of the target and, unlike the health bar, keeps its
        // rotation.
        transform.position = new Vector2(target.transform.position.x-2f, target.transform.position.y);
    }
}
