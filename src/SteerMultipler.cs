/*
 * Holds a single WheelMult value set per object.
 */
using UnityEngine;

public class SteerMultipler : MonoBehaviour
{
    public float WheelMult;
}
