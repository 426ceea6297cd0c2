/*
 * At Start, hands the first three Fills to the RewardParent on rewardParent as Requester, Loader
 * and Lodeder; Fills needs at least three entries.
 */
using UnityEngine;

public class FillBanners : MonoBehaviour {
    public GameObject[] Fills;
    // Use this for initialization
    void Start () {
        GameObject.Find("rewardParent").GetComponent<RewardParent>().Requester = Fills[0];
        GameObject.Find("rewardParent").GetComponent<RewardParent>().Loader = Fills[1];
        GameObject.Find("rewardParent").GetComponent<RewardParent>().Lodeder = Fills[2];



    }
}
