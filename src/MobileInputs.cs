/*
 * Turns forward and backward press and release calls into a MotorInput value that Update eases
 * toward 1, -1 or 0 each frame. Start looks up the car tagged "Player" and pins two UI anchors to
 * the top and bottom screen edges.
 */
using UnityEngine;

public class MobileInputs : MonoBehaviour
{
    public float SteerInput;
    public float MotorInput;
    public SteeringWheel myWheel;

    bool forw, back;
    public CarControllerScript myCar;
    public GameObject participantCar;
    public Vector2 MS;
    public UnityEngine.UI.Text myInfoText;

    // Start is called before the first frame update
    void Start()
    {
       myCar = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControllerScript>();
        // Only the y of fitToTop changes, to Screen.height, so the anchor sits on the top edge.
        GameObject.Find("fitToTop").GetComponent<RectTransform>().position = new Vector3(GameObject.Find("fitToTop").GetComponent<RectTransform>().position.x, Screen.height, 0);
        // fitToBot takes its x from fitToTop, which was moved on the line above, so both anchors
        // share one x.
        GameObject.Find("fitToBot").GetComponent<RectTransform>().position = new Vector3(GameObject.Find("fitToTop").GetComponent<RectTransform>().position.x, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (forw)
        {
            // MotorInput rises at 2 per second, so going from 0 to 1 takes 0.5 s.
            MotorInput = Mathf.MoveTowards(MotorInput, 1, Time.deltaTime * 2);
        }
        else if (back)
        {
            MotorInput = Mathf.MoveTowards(MotorInput, -1, Time.deltaTime * 2);
        }
        else
        {
            // With nothing held, MotorInput returns to 0 at half the rate: from full throttle this
            // takes 1 s.
            MotorInput = Mathf.MoveTowards(MotorInput, 0, Time.deltaTime);
        }


    }
    public void forwardPushed()
    {
        // A press is ignored while the other direction is held, so forw and back are never true
        // together.
        if (!back && !forw) forw = true;
    }
    public void forwardRelease()
    {
        forw = false;
    }

    public void backwardPushed()
    {
        if (!back && !forw) back = true;
    }
    public void backwardRelease()
    {
        back = false;
    }
    public void info(string x)
    {
        myInfoText.text = myInfoText.text + "\n" + x;
    }
}
