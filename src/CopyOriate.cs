using UnityEngine;

/// <summary>
/// Moves the object along an iTween path, looping percent from 0 to 1 every ten seconds. It sets
/// local rotation to four times C's local Euler angles, and draws the path as an editor gizmo.
/// </summary>
public class CopyOriate : MonoBehaviour {
    public Transform C;
    public Transform[] Path;
    float percent;
    public Transform Target;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.localEulerAngles = C.localEulerAngles * 4;
        if (percent >= 1)
        {
            percent = 0;
        }

        percent += Time.deltaTime / 10;
        transform.position = iTween.PointOnPath(Path, percent);
        

	}
    private void OnDrawGizmos()
    {
        iTween.DrawPath(Path);
    }
}
