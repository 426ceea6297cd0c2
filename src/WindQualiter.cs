using UnityEngine;

public class WindQualiter : MonoBehaviour {
    public float x;
    // Start is called before the first frame update
    void Start() {
        Winder();
    }
    /// <summary>
    /// Leaves the WindZone's scene value unchanged at quality 1 or below.
    /// </summary>
    public void Winder() {
        if (PlayerPrefs.GetInt("Quality") > 1) {
            gameObject.GetComponent<WindZone>().windMain = x;
        }
    }
}
