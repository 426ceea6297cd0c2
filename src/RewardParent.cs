/*
 * Keeps a single ad and Play Games sign-in manager alive across scene loads. Each frame it mirrors
 * its ad child's Requesting, Loading and Loaded flags onto three indicator objects. When an ad
 * rewards the player, it adds fuel in PlayerPrefs and on the player car if one is present.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using GooglePlayGames;

public class RewardParent : MonoBehaviour
{
    public GameObject Requester, Loader, Lodeder;
    public GoogleMobileAdsDemoScript myChild;
    public GameObject AdsObj;
    bool SendedMsg;
    bool once;

    void Start()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
        // The sign-in result is only logged; nothing else here depends on it.
        Social.localUser.Authenticate((bool success) => {

            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });
    }

    /// <summary>
    /// Kept across scene loads; the copy that comes with a later load of its scene is destroyed.
    /// </summary>
    private void Awake()
    {
        // A second copy is disabled before Destroy, which is deferred, so it does no work for the
        // rest of the frame.
        if (FindObjectsOfType<RewardParent>().Length > 1)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(transform.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        if (myChild != null && Requester != null)
        {
            // Checked in priority order, so Requesting wins over Loading and Loading wins over
            // Loaded when several flags are set.
            if (myChild.Requesting)
            {
                Requester.SetActive(true);
                Loader.SetActive(false);
                Lodeder.SetActive(false);
                SendedMsg = true;
            }
            else if (myChild.Loading)
            {
                Requester.SetActive(false);
                Loader.SetActive(true);
                Lodeder.SetActive(false);
                SendedMsg = true;
            }
            else if (myChild.Loaded)
            {
                Requester.SetActive(false);
                Loader.SetActive(false);
                Lodeder.SetActive(true);
                SendedMsg = false;
            }
            else
            {
                Requester.SetActive(false);
                Loader.SetActive(false);
                Lodeder.SetActive(false);
                SendedMsg = true;
            }
        }
    }
    public void ShowedAds()
    {
        if(GameObject.FindGameObjectWithTag("Player")!=null && GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>() != null)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().Isle = true;
        }
        // Adds 25 and caps at 100: 90 fuel becomes 100, and 40 becomes 65.
        float fuel = PlayerPrefs.GetFloat("Fuel") + 25;
        if(fuel > 100)
        {
            fuel = 100;
        }
        PlayerPrefs.SetFloat("Fuel", fuel);
        if (GameObject.FindGameObjectWithTag("Player") != null && GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>() != null)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().FuelLeft = PlayerPrefs.GetFloat("Fuel");
            GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().Isle = false;
            
        }
    }
    /// <summary>
    /// Closed and failed-to-load ad callbacks land here and change nothing.
    /// </summary>
    public void FailedAds()
    {

    }
    void CleanOthers()
    {
        // Destroy is deferred to the end of the frame, so childCount and the indices stay stable
        // during the loop, and every child except the first is removed.
        for(int i = 0; i < transform.childCount; i++)
        {
            if(i != 0)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
    
    public void ShowAds()
    {
        myChild.ShowAd();
    }
}
