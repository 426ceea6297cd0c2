using UnityEngine;

public class OceanSound : MonoBehaviour
{
    public Transform Cam;
    public AudioSource myAu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Full volume at height 0 or below, silent from 20 up. At height 5 the volume is (20 − 5)
        // / 20 = 0.75.
        float y = (20 - Cam.position.y) / 20;
        y = Mathf.Clamp(y, 0, 1);
        myAu.volume = y;
    }
}
