/*
 * Bobs the object in local Y between randomly chosen limits. It rises until it reaches a top limit
 * between 2.64 and 2.72, then sinks to a bottom limit between 2.01 and 2.12, and picks a new limit
 * at each turn.
 */
using UnityEngine;

public class WaterHeight : MonoBehaviour
{

    float limit;
    bool down;
    public float divd;
    void Start()
    {
        limit = Random.Range(2.64f, 2.72f);
    }

    void Update()
    {
        if (!down)
        {
            if(transform.localPosition.y < limit)
            {
                // The speed is 1/divd units per second; for example, divd 4 gives 0.25.
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + Time.deltaTime / divd, transform.localPosition.z);
            }
            else
            {
                limit = Random.Range(2.01f, 2.12f);
                down = true;
            }
        }
        else
        {
            if (transform.localPosition.y > limit)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - Time.deltaTime / divd, transform.localPosition.z);
            }
            else
            {
                limit = Random.Range(2.64f, 2.72f);
                down = false;
            }
        }
    }
}
