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
        // Boss mode holds from 100 points on; a new scene's score of 0 ends it.
        if(ScoreScript.scoreValue>=100)
        {
            bossfight = true;
        }
        else
        {
            bossfight = false;
        }
    }
}
