/*
 * Keeps a rain particle system 10 units above the camera while raining. Its particle cap ramps
 * between 0 and 500 at 100 per second, so rain fades in or out over five seconds.
 */
using UnityEngine;

public class RainFollow : MonoBehaviour
{
    public bool Raining;
    public Transform Cam;
    ParticleSystem myParticleSystem;
    float maxParticles;
    // Start is called before the first frame update
    void Start()
    {
        myParticleSystem = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Raining)
        {
            transform.position = Cam.position + new Vector3(0, 10, 0);
            if (maxParticles != 500)
            {
                maxParticles = Mathf.MoveTowards(maxParticles, 500, Time.deltaTime * 100);
            }
        }
        else
        {
            if (maxParticles != 0)
            {
                maxParticles = Mathf.MoveTowards(maxParticles, 0, Time.deltaTime * 100);
            }
        }
        // The fractional ramp value is floored to fit the integer cap.
        myParticleSystem.maxParticles = Mathf.FloorToInt(maxParticles);
    }
}
