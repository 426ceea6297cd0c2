using UnityEngine;

public class MapOpClose : MonoBehaviour
{
    public Transform Map;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Toggles the map by scale: any nonzero x hides it at scale 0, and otherwise it shows at scale
    /// 3.
    /// </summary>
    public void Maper()
    {
        // Only x is tested, so a map scaled only on y or z still counts as shown.
        if (Map.localScale.x != 0)
        {
            Map.localScale = Vector3.zero;
        }

        else
        {
            Map.localScale = new Vector3(3, 3,3);

        }
    }
}
