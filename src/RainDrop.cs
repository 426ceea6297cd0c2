/*
 * Animates one on-screen raindrop image. Outside the car it slides down, shrinks and fades over
 * about ten seconds; inside it only fades, at half that rate. The object is destroyed once it is
 * fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class RainDrop : MonoBehaviour
{
    float Speed;
    RawImage myImage;
    public bool inCar;
    // Start is called before the first frame update
    void Start()
    {
        myImage = GetComponent<RawImage>();
        // Screen.height / 300 is integer division, so a 1080-pixel screen gives 3, scaled to
        // between 3 and 9 units per second.
        Speed = Screen.height / 300 * Random.Range(1f, 3f);
    }


    // Update is called once per frame
    void Update()
    {
        if (!inCar)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - (Speed * Time.deltaTime), transform.localPosition.z);
            transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.zero, Time.deltaTime / 10);
            myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, Mathf.MoveTowards(myImage.color.a, 0, Time.deltaTime / 10));
        }
        else
        {
            myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, Mathf.MoveTowards(myImage.color.a, 0, Time.deltaTime / 20));

        }
        if (myImage.color.a == 0)
        {
            Destroy(this.gameObject);
        }
    }
}
