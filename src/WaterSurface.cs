using UnityEngine;

/// <summary>
/// Sinks the mesh's vertices near a wheel in the trigger and eases the others back toward the
/// heights captured in Start.
/// </summary>
public class WaterSurface : MonoBehaviour {
    private Vector3[] myCoords;
    private Mesh myMesh;
    // Start is called before the first frame update
    void Start() {
        myMesh = GetComponent<MeshFilter>().mesh;
        myCoords = myMesh.vertices;

    }

    // Update is called once per frame
    void Update() {

    }
    private void OnTriggerStay(Collider x) {
        if (x.gameObject.tag == "Wheels") {
            Mesh myMesh = GetComponent<MeshFilter>().mesh;

            Vector3[] verts = myMesh.vertices;

            for (int i = 0; i < verts.Length; i++) {
                Vector3 colTrans = transform.InverseTransformPoint(x.transform.position);

                // Distance is taken in the local x/z plane only; the Vector3 arguments convert to
                // Vector2, which keeps x and the value passed as z.
                float dist = Vector2.Distance(new Vector3(colTrans.x, colTrans.z), new Vector3(verts[i].x, verts[i].z));

                if (dist < 2f) {
                    // The dip is deepest under the wheel: 2 units below rest there, 1 at dist 1,
                    // none at dist 2.
                    verts[i] = Vector3.Lerp(verts[i], new Vector3(verts[i].x, myCoords[i].y - (2f - dist), verts[i].z), Time.deltaTime * 3f);
                } else {
                    verts[i] = Vector3.Lerp(verts[i], new Vector3(verts[i].x, myCoords[i].y, verts[i].z), Time.deltaTime * 3f);
                }
            }

            myMesh.vertices = verts;
            myMesh.RecalculateBounds();
        }
        
    }
}
