using UnityEngine;

/// <summary>
/// Its methods have empty bodies, so attaching it changes nothing.
/// </summary>
public class hit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The body is empty, so collisions do nothing here.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        
    }
}
