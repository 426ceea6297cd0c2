using UnityEngine;

public class PlayReward : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Shows the ad, then closes the reward prompt in the pause menu; both objects must exist by
    /// name.
    /// </summary>
    public void PlayRewardAds()
    {
        GameObject.Find("rewardParent").GetComponent<RewardParent>().ShowAds();
        GameObject.Find("PauseMenu").GetComponent<GamePauseMenu>().CloseRewardAds();

    }
}
