using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
public class PlayersCar : MonoBehaviour
{
    /// <summary>
    /// Holds a reference to the player car object; this class has no behaviour of its own.
    /// </summary>
    public GameObject PlayerCar;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
