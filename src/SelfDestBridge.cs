/*
 * In scenario mode, destroys this object at start when the level is below 5.
 */
using UnityEngine;

public class SelfDestBridge : MonoBehaviour
{

    public GameModeManager myGame;


    void Start()
    {
        if (myGame.Scenario)
        {
            if (myGame.Level < 5)
            {
                Destroy(gameObject);
            }
        }
    }


    void Update()
    {

    }
}
