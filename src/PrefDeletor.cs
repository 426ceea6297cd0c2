using UnityEngine;
using UnityEngine.SceneManagement;

public class PrefDeletor : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing T wipes every saved pref, including sensitivity, steering and quality.
        if (Input.GetKeyDown("t"))
        {
            PlayerPrefs.DeleteAll();
           
        }
        
    }
}
