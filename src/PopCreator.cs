/*
 * Spawns a copy of the PopUp prefab, gives it the Size and message key, makes it the last child of
 * this transform and moves it to Esle's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopCreator : MonoBehaviour
{
    public GameObject PopUp;
    public float Size;
    public Transform Esle;

    public  void CreatePopUp(string key)
    {
        GameObject pop = Instantiate(PopUp, PopUp.transform.position, PopUp.transform.rotation);
        pop.GetComponent<PopUp>().x = Size;
        pop.GetComponent<PopUp>().Key = key;
        pop.transform.parent = this.transform;
        // As the last sibling the pop-up is drawn above the other UI children.
        pop.transform.SetSiblingIndex(this.transform.childCount -1);
        pop.transform.position = Esle.transform.position;

    }





}
