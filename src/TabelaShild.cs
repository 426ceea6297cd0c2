/*
 * Each time a camera is about to draw this object, sets check's Work flag.
 */
using UnityEngine;

public class TabelaShild : MonoBehaviour
{

    public Tabelaci check;


    void OnWillRenderObject()
    {
        check.Work = true;
    }
}
