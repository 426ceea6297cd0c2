using UnityEngine;

public class Cast : MonoBehaviour
{
    public Transform[] Path;
    public float speed;
    private float percent;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along the iTween path by percent; the speed divided by 100 sets what fraction of
        // the path it covers per second.
        transform.position = iTween.PointOnPath(Path, percent);

        // percent is never clamped or reset, so what happens past 1 depends on PointOnPath.
        percent = percent + Time.deltaTime * speed / 100;
    }
    void OnDrawGizmos()
    {

        Gizmos.color = Color.red;

        // Shows the path in the editor; the Path nodes must be assigned.
        iTween.DrawPath(Path);

    }
}
