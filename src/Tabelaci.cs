/*
 * While Work is set, moves Isaretci along an iTween path by Speed per second, wrapping Percent at
 * 1. It faces a point slightly ahead and keeps only yaw. Work is cleared every update, so movement
 * continues only while something keeps setting it.
 */
using UnityEngine;

public class Tabelaci : MonoBehaviour
{
    public Transform[] Path;
    public Transform Isaretci;

    public bool Work;
    public float Percent;
    public float Speed;

    void Start()
    {

    }

    void Update()
    {
        if (Work)
        {


            Percent += Speed * Time.deltaTime;
            if (Percent >= 1)
            {
                Percent = 0;
            }


            Isaretci.transform.position = iTween.PointOnPath(Path, Percent);
            Isaretci.transform.LookAt(iTween.PointOnPath(Path, Percent + 0.01f));
            Isaretci.transform.eulerAngles = new Vector3(0, Isaretci.transform.eulerAngles.y, 0);



            Work = false;
        }
    }






    void OnDrawGizmos()
    {
        iTween.DrawPath(Path);
    }
}
