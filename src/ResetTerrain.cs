/*
 * Snapshots Terrain's heightmap at start, copies it into Terrain2 and gives Terrain's collider
 * Terrain2's data, then writes the snapshot back into Terrain when this object is destroyed.
 */
using UnityEngine;

public class ResetTerrain : MonoBehaviour
{
    public Terrain Terrain;
    public Terrain Terrain2;
    public float[,] originalHeights;
    private void OnDestroy()
    {
        Terrain.terrainData.SetHeights(0, 0, originalHeights);
    }
    // Start is called before the first frame update
    void Start()
    {
        originalHeights =Terrain.terrainData.GetHeights(0, 0, Terrain.terrainData.heightmapWidth, Terrain.terrainData.heightmapHeight);
        Terrain2.terrainData.SetHeights(0, 0, originalHeights);
        Terrain.GetComponent<TerrainCollider>().terrainData = Terrain2.GetComponent<TerrainCollider>().terrainData;
    }


}
