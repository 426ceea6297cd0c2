using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class typeText : MonoBehaviour
{
    string str;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Writeits(string x) {
        StartCoroutine(writeDown(x));
    }
    /// <summary>
    /// Each character waits at least 0.01 s and at least one frame, so 50 characters take at least
    /// 0.5 s.
    /// </summary>
    IEnumerator writeDown ( string x ) {
        GetComponent<ChatBox>().Sure = 5;
        int i = 0;
        str = string.Empty;
        while (i < x.Length) {
            str += x[i++];
            yield return new WaitForSeconds(0.01f);
            // Assigned after the wait, so each character appears one wait after it is added.
            GetComponent<Text>().text = str;
            GetComponent<ChatBox>().Sure = 5;
        }
    }
}
