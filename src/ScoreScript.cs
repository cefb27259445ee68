using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the score is shared by every enemy script and must be reset in Start when the
    /// scene loads.
    /// </summary>
    public static int scoreValue = 0;

    public Text score;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
        scoreValue = 0;


    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilds the text every frame, even when the score has not changed.
        score.text = "Score :" + scoreValue.ToString();

    }
}
