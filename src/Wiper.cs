/*
 * Destroys any object tagged RainDrop that enters this trigger.
 */
using UnityEngine;

public class Wiper : MonoBehaviour
{
    void Start()
    {
        
    }
    private void OnTriggerEnter(Collider x) {
            if (x.gameObject.tag == "RainDrop") {
                Destroy(x.gameObject);
            }
    }
}
