/*
 * Adds no behaviour, because Start and Update are both empty.
 */
using UnityEngine;

public class TerrWindQualiter : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }
}
