using UnityEngine;
using UnityEngine.UI;

public class StaminaBar : MonoBehaviour
{
    public Slider slider;

    public GameObject target;
    public Rigidbody2D rb;

    /// <summary>
    /// Both the maximum and the current value are set to the given stamina.
    /// </summary>
    public void SetMaxStamina(int stamina)
    {

        slider.maxValue = stamina;
        slider.value = stamina;


    }

    public void SetStamina(int stamina)
    {
        slider.value = stamina;
    }

    // Update is called once per frame
    void Update()
    {
        // The bar sits two units left of the target and, unlike the health bar, keeps its
        // rotation.
        transform.position = new Vector2(target.transform.position.x-2f, target.transform.position.y);
    }
}
