/*
 * Each frame copies the motor of OtherWhel's hinge onto this object's hinge, so both wheels drive
 * alike.
 */
using UnityEngine;

public class SelfEngineWheel : MonoBehaviour
{
    HingeJoint myHinge;
    public HingeJoint OtherWhel;

    void Start()
    {
        myHinge = GetComponent<HingeJoint>();
    }

    void Update()
    {
        myHinge.motor = OtherWhel.motor;

    }
}
