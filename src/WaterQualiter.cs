/*
 * At start, sets the attached Water to Refractive mode when the saved Quality is above 1, and to
 * Simple otherwise.
 */
using UnityEngine;

public class WaterQualiter : MonoBehaviour
{
    

    void Start()
    {
        if( PlayerPrefs.GetInt("Quality") > 1)
        {
            gameObject.GetComponent<UnityStandardAssets.Water.Water>().waterMode = UnityStandardAssets.Water.Water.WaterMode.Refractive;
        }
        else
        {
            gameObject.GetComponent<UnityStandardAssets.Water.Water>().waterMode = UnityStandardAssets.Water.Water.WaterMode.Simple;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
