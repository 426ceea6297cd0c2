/*
 * Presses wheel ruts into a mud mesh. The first contact with a collider tagged "Wheels" takes a
 * snapshot of the vertices. Then, during every physics step that the wheel stays inside the
 * trigger, nearby vertices sink toward a depth below the wheel and are written back to the mesh.
 */
using UnityEngine;

public class MudScript1 : MonoBehaviour
{
    private bool once;
    private Vector3[] vertFirst;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider x)
    {
        if(x.gameObject.tag == "Wheels" && !once)
        {
            Mesh mesh = GetComponent<MeshFilter>().mesh;
            vertFirst = mesh.vertices;
                once = true;
        }

        

    }

    void OnTriggerStay(Collider x)
    {

        if (x.gameObject.tag == "Wheels")
        {
            // vertFirst is used only as this guard: it shows that a first contact happened and
            // that the mesh had vertices.
            if (vertFirst.Length > 0)
            {
                Mesh mesh = GetComponent<MeshFilter>().mesh;
                Vector3[] vertices = mesh.vertices;

                for (int i = 0; i < vertices.Length; i++)
                {

                    // The wheel's position in this object's local space. It is the same on every
                    // pass of the loop.
                    Vector3 yPos = (transform.InverseTransformPoint(x.transform.position));
                    // Vertices within 0.6 local units of the wheel, measured on the x–z plane, are
                    // affected regardless of height.
                    if (Vector2.Distance(new Vector3(yPos.x, yPos.z), new Vector3(vertices[i].x, vertices[i].z)) < 0.6f)
                    {
                        // Each vertex moves toward the wheel's local y minus 1.5. Inside physics
                        // callbacks Time.deltaTime equals the fixed step, so with 0.02 s each step
                        // covers 6% of the remaining distance.
                        vertices[i] = Vector3.Lerp(vertices[i], new Vector3(vertices[i].x, (yPos.y - 1.5f), vertices[i].z), Time.deltaTime * 3);

                    }

                }
                // mesh.vertices returns an array that must be assigned back for the change to take
                // effect. RecalculateBounds then updates the bounds so culling follows the new
                // shape.
                mesh.vertices = vertices;
                mesh.RecalculateBounds();
            }
        }

    }
}
