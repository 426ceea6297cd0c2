// Stand-in for iTween's path helpers: a Catmull-Rom point along the nodes (extrapolated past 0..1, as iTween does); DrawPath draws nothing.
using UnityEngine;

public static class iTween
{
    public static Vector3 PointOnPath(Transform[] path, float percent)
    {
        int n = path.Length - 1;
        int i = Mathf.Clamp((int)Mathf.Floor(percent * n), 0, n - 1);
        float u = percent * n - i;
        Vector3 a = Node(path, i - 1), b = Node(path, i), c = Node(path, i + 1), d = Node(path, i + 2);
        return b + 0.5f * ((c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
    }

    static Vector3 Node(Transform[] p, int i) =>
        i < 0 ? 2f * p[0].position - p[1].position :
        i >= p.Length ? 2f * p[p.Length - 1].position - p[p.Length - 2].position : p[i].position;

    public static void DrawPath(Transform[] path) { }
}
