using UnityEngine;

/// <summary>
/// Activates the first child the first time the Player enters this trigger.
/// </summary>
public class L10ChildAc : MonoBehaviour
{
    bool once;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider x)
    {
        if(x.gameObject.tag == "Player" && !once)
        {
            once = true;
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
