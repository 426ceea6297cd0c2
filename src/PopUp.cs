/*
 * Animates a pop-up: a coroutine switches five flags on, one every 0.35 s, holds for 5 s, turns
 * them off in reverse order and then destroys the object. Update eases each visual element toward
 * its on or off target every frame. Field x sets the target size of the area and how fast it
 * opens. Timeline: the area grows from 0 s, the text is set at 0.35 s, it fades in from 1.4 s,
 * starts closing at 6.4 s, and the object is destroyed at 8.15 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PopUp : MonoBehaviour
{
    public Transform myArea;
    public Transform Cizgi;
    public Image Info;
    public Text Yazi;
    public bool yuksel, acil, Ciz, Yuvarla, Yaz;
    public string Key;
    public float x;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Counter());
    }
    IEnumerator Counter()
    {
        yuksel = true;
        yield return new WaitForSeconds(0.35f);
        // Key is first read here at 0.35 s, so a caller such as PopCreator must set it before
        // then.
        gameObject.SendMessage("ChooseText", Yazi);
        gameObject.SendMessage("DoitYourSelf", Key);
        acil = true;
        yield return new WaitForSeconds(0.35f);
        Ciz = true;
        yield return new WaitForSeconds(0.35f);

        Yuvarla = true;
        yield return new WaitForSeconds(0.35f);
        Yaz = true;
        yield return new WaitForSeconds(5f);

        Yaz = false;
        yield return new WaitForSeconds(0.35f);
        Yuvarla = false;
        yield return new WaitForSeconds(0.35f);

        Ciz = false;
        yield return new WaitForSeconds(0.35f);

        acil = false;
        yield return new WaitForSeconds(0.35f);

        yuksel = false;
        yield return new WaitForSeconds(0.35f);

        Destroy(gameObject);



    }
    // Update is called once per frame
    void Update()
    {
        if(yuksel)
        {
            // Height moves toward 1.65·x at 10·x per second. With x = 1 it opens from 0 in 0.165
            // s, and closing always runs at 10 per second. With x = 0 the area never opens.
            myArea.localScale = new Vector3(myArea.localScale.x, Mathf.MoveTowards(myArea.localScale.y,1.65f * x, Time.deltaTime * 10 * x),1);
        }

        else
        {
            myArea.localScale = new Vector3(myArea.localScale.x, Mathf.MoveTowards(myArea.localScale.y, 0, Time.deltaTime *10),1);
        }
        if (acil)
        {
            // Width moves toward 5·x at 15·x per second, so opening from 0 takes about 0.33 s for
            // any positive x.
            myArea.localScale = new Vector3(Mathf.MoveTowards(myArea.localScale.x, 5 * x, Time.deltaTime * 15 * x), myArea.localScale.y,1);
        }

        else
        {
            myArea.localScale = new Vector3(Mathf.MoveTowards(myArea.localScale.x, 0, Time.deltaTime * 15), myArea.localScale.y,1);
        }

        if (Ciz)
        {
            // The line grows to height 0.6 at 3 per second, which takes 0.2 s from 0.
            Cizgi.localScale = new Vector3(Cizgi.localScale.x, Mathf.MoveTowards(Cizgi.localScale.y, 0.6f,Time.deltaTime * 3),1);
        }

        else
        {
            Cizgi.localScale = new Vector3(Cizgi.localScale.x, Mathf.MoveTowards(Cizgi.localScale.y, 0, Time.deltaTime * 3),1);
        }
        if (Yuvarla)
        {
            // Fill moves at 6 per second, so a full fill or empty takes about 0.17 s.
            Info.fillAmount = Mathf.MoveTowards(Info.fillAmount, 1,Time.deltaTime * 6);
        }
        else
        {
            Info.fillAmount = Mathf.MoveTowards(Info.fillAmount, 0, Time.deltaTime * 6);
        }

        if (Yaz)
        {
            // Lerp closes a share of the remaining gap each frame, so alpha approaches 1 without
            // ever reaching it exactly.
            Yazi.color = new Color(Yazi.color.r,Yazi.color.g,Yazi.color.b,Mathf.Lerp(Yazi.color.a, 1, Time.deltaTime * 6));
        }
        else
        {
            Yazi.color = new Color(Yazi.color.r, Yazi.color.g, Yazi.color.b, Mathf.Lerp(Yazi.color.a, 0, Time.deltaTime * 6));
        }

    }
}
