using UnityEngine;

public class ManWiper : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Cancels the parent's local z rotation every frame, so this object keeps a fixed roll
        // while the parent turns.
        transform.localEulerAngles = new Vector3 ( 0 ,  0 ,-transform.parent.transform.localEulerAngles.z);
    }
}
