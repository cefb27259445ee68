using UnityEngine;

public class BossFight : MonoBehaviour
{
    
    public static bool bossfight;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Boss mode holds only while the score is exactly 100; any further kill moves the score
        // past 100 and clears the flag on the next frame.
        if(ScoreScript.scoreValue==100)
        {
            bossfight = true;
        }
        else
        {
            bossfight = false;
        }
    }
}
