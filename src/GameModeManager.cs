/*
 * Builds the driving session for the mode stored in the Mode preference: Scenario, Multi or
 * Career. Start sets the matching flag, toggles the info texts and room label, activates the
 * scenario level and scales terrain detail by the Quality preference. It then calls Spawn, which
 * places the truck at a saved pose or a spawn point, hands it to PlayersCar and the RCC camera,
 * and loads its cargo. In Multi, from five seconds after Start, Update creates the networked truck
 * whenever there is none and the spawn point is clear. SaveGame writes the truck pose under
 * per-mode keys and starts a fill animation on SaveImage that Update plays.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameModeManager : Photon.MonoBehaviour
{
    /// <summary>
    /// Prefabs for Scenario and Career, indexed by the ChoosenCar preference or by a
    /// TrucksForScenarios entry.
    /// </summary>
    public GameObject[] Trucks;

    /// <summary>
    /// Only each prefab's name is used, as the resource name given to PhotonNetwork.Instantiate,
    /// indexed by ChoosenCar.
    /// </summary>
    public GameObject[] TrucksMulti;

    public GameObject[] Trailers;

    /// <summary>
    /// Start sets at most one of these three flags to true from the Mode string and never clears
    /// any; Spawn and SaveGame run the branch of each flag that is set, in turn.
    /// </summary>
    public bool Scenario;

    public bool Multi;

    public bool Career;

    /// <summary>
    /// In Scenario this comes from the Level preference; it picks the active SinglePlayerLevels
    /// child and indexes both per-level arrays.
    /// </summary>
    public int Level;

    /// <summary>
    /// Position for the next spawn, and also the origin that FindClosestEnemy measures from.
    /// </summary>
    private Vector3 SpawnPoint;

    private Vector3 SpawnEu;

    private Quaternion rot;

    public Image SaveImage;

    /// <summary>
    /// Save indicator state: Saving with Downing false fills SaveImage, Downing true drains it, and
    /// both end false once it is empty.
    /// </summary>
    private bool Saving;

    private bool Downing;

    /// <summary>
    /// Per-level cargo number for Scenario; a negative entry keeps the truck's own cargo. It needs
    /// an entry for every level that passes the TrucksForScenarios length check.
    /// </summary>
    public int[] TrailerForLevesOnScenario;

    /// <summary>
    /// Per-level index into Trucks; a negative entry spawns the player's chosen car, and a Level at
    /// or past its length spawns no truck.
    /// </summary>
    public int[] TrucksForScenarios;

    private PlayersCar pcar;

    private Vector3 SpawnMultiP;

    private Vector3 SpawnMultiEu;

    public Transform[] SpanwPos;

    /// <summary>
    /// Multi only: Spawn creates a truck only while this is true, then clears it; Update sets it
    /// once the spawn point is clear of opponents.
    /// </summary>
    private bool SpawnCheck;

    /// <summary>
    /// Becomes true five seconds after Start through BornCheck; Update waits on it before any Multi
    /// respawn.
    /// </summary>
    private bool OkNow;

    public float[] CargoPriceList;

    public GameObject[] InfoTexts;

    public Terrain myTerr;

    public Text RoomName;

    private void Start()
    {
        print(PlayerPrefs.GetFloat("PlayerPosXforCar"));
        if (PlayerPrefs.GetString("Mode") == "Scenario")
        {
            this.Scenario = true;
            // InfoTexts needs at least two entries: Scenario shows index 1, while Multi and Career
            // show index 0.
            this.InfoTexts[0].SetActive(false);
            this.InfoTexts[1].SetActive(true);
            this.RoomName.text = string.Empty;
        }
        if (PlayerPrefs.GetString("Mode") == "Multi")
        {
            this.Multi = true;
            this.InfoTexts[0].SetActive(true);
            this.InfoTexts[1].SetActive(false);
            this.RoomName.text = "GAME : " + PhotonNetwork.room.Name;
            if (PlayerPrefs.HasKey("CargoPointM"))
            {
                GameObject.Find("Drops").GetComponent<DropList>().CleanOthers();
            }
        }
        if (PlayerPrefs.GetString("Mode") == "Career")
        {
            this.Career = true;
            this.InfoTexts[0].SetActive(true);
            this.InfoTexts[1].SetActive(false);
            this.RoomName.text = string.Empty;
            if (PlayerPrefs.HasKey("CargoPointS"))
            {
                GameObject.Find("Drops").GetComponent<DropList>().CleanOthers();
            }
        }
        // Fetched before Spawn, which stores each new truck in it; Update also reads it to detect
        // a missing truck.
        this.pcar = GameObject.Find("PlayersSpecCar").GetComponent<PlayersCar>();
        if (this.Scenario)
        {
            this.Level = PlayerPrefs.GetInt("Level");
            // Only the child whose index equals Level stays active: Level 2 with four children
            // leaves child 2 on and 0, 1 and 3 off; an out-of-range Level turns all of them off.
            for (int i = 0; i < GameObject.Find("SinglePlayerLevels").transform.childCount; i++)
            {
                if (i == this.Level)
                {
                    GameObject.Find("SinglePlayerLevels").transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    GameObject.Find("SinglePlayerLevels").transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        // Quality 0 gives 0.025, and Quality 3 gives 0.1.
        this.myTerr.detailObjectDensity = 0.025f * (PlayerPrefs.GetInt("Quality") + 1);
        // In Multi this call, with SpawnCheck still false, only chooses the point; the truck
        // itself is created from Update once OkNow is set.
        this.Spawn();
        if (this.Multi)
        {
            base.StartCoroutine(this.BornCheck());
        }
    }

    private IEnumerator BornCheck()
    {
        yield return new WaitForSeconds(5f);
        this.OkNow = true;
    }

    private void Update()
    {
        if (Input.GetKeyDown("k"))
        {
            this.SaveGame();
        }
        // With no truck, respawn only once the spawn point is more than 10 units from the closest
        // opponent, or when no opponent exists; while one is nearer, another point is picked.
        if (this.Multi && !this.pcar.PlayerCar && this.OkNow)
        {
            if (GameObject.FindGameObjectWithTag("Opponet") != null)
            {
                // Measured from SpawnPoint, not from the truck, and looked up only after
                // confirming that a tagged opponent exists, so the result is not null here.
                Vector3 enemyPosition = this.FindClosestEnemy().transform.position;
                if (Vector3.Distance(this.SpawnPoint, enemyPosition) > 10f)
                {
                    this.SpawnCheck = true;
                }
                // Called even when the point is too close: with no saved pose, Spawn draws a new
                // random point for the next frame's check, while a saved pose is reloaded
                // unchanged, so the respawn waits until the opponent moves off.
                this.Spawn();
            }
            else
            {
                this.SpawnCheck = true;
                this.Spawn();
            }
        }
        if (this.Saving)
        {
            if (!this.Downing)
            {
                if (this.SaveImage.fillAmount < 1f)
                {
                    // Fill rises 2 per second, so going from 0 to 1 takes half a second while
                    // alpha eases toward 1; the drain below mirrors this toward 0.
                    this.SaveImage.fillAmount += Time.deltaTime * 2f;
                    this.SaveImage.color = new Color(this.SaveImage.color.r, this.SaveImage.color.g, this.SaveImage.color.b, Mathf.Lerp(this.SaveImage.color.a, 1f, Time.deltaTime * 4f));
                    return;
                }
                // The drain runs with fillOrigin 1, and the origin is set back to 0 when the drain
                // ends.
                this.SaveImage.fillOrigin = 1;
                this.Downing = true;
                return;
            }
            else
            {
                if (this.SaveImage.fillAmount > 0f)
                {
                    this.SaveImage.fillAmount -= Time.deltaTime * 2f;
                    this.SaveImage.color = new Color(this.SaveImage.color.r, this.SaveImage.color.g, this.SaveImage.color.b, Mathf.Lerp(this.SaveImage.color.a, 0f, Time.deltaTime * 4f));
                    return;
                }
                this.SaveImage.fillOrigin = 0;
                this.Downing = false;
                this.Saving = false;
            }
        }
    }

    /// <summary>
    /// Compares squared distances, which rank the same as distances without a square root, so
    /// closestDistance holds a squared value; with no tagged opponents it returns null.
    /// </summary>
    private GameObject FindClosestEnemy()
    {
        GameObject[] opponents = GameObject.FindGameObjectsWithTag("Opponet");
        GameObject result = null;
        float closestDistance = float.PositiveInfinity;
        Vector3 origin = this.SpawnPoint;
        foreach (GameObject opponent in opponents)
        {
            Vector3 offset = opponent.transform.position - origin;
            float sqrMagnitude = offset.sqrMagnitude;
            if (sqrMagnitude < closestDistance)
            {
                result = opponent;
                closestDistance = sqrMagnitude;
            }
        }
        return result;
    }

    private void Spawn()
    {
        // Scenario spawns at the CareerBornPos-tagged object, and only while Level is within
        // TrucksForScenarios.
        if (this.Scenario && this.Level < this.TrucksForScenarios.Length)
        {
            this.SpawnPoint = GameObject.FindGameObjectWithTag("CareerBornPos").transform.position;
            this.SpawnEu = GameObject.FindGameObjectWithTag("CareerBornPos").transform.eulerAngles;
            this.rot.eulerAngles = this.SpawnEu;
            GameObject truck;
            // With TrucksForScenarios {-1, 3}, level 0 spawns Trucks[ChoosenCar] and level 1
            // spawns Trucks[3].
            if (this.TrucksForScenarios[this.Level] < 0)
            {
                truck = UnityEngine.Object.Instantiate<GameObject>(this.Trucks[PlayerPrefs.GetInt("ChoosenCar")], this.SpawnPoint, this.rot);
                this.pcar.PlayerCar = truck;
                truck.tag = "Player";
            }
            else
            {
                truck = UnityEngine.Object.Instantiate<GameObject>(this.Trucks[this.TrucksForScenarios[this.Level]], this.SpawnPoint, this.rot);
                this.pcar.PlayerCar = truck;
                truck.tag = "Player";
            }
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = truck.transform;
            // For a non-negative entry, the cargo number is set between the CloseCargo and
            // UseCargo calls on the truck's CargoLists.
            if (this.TrailerForLevesOnScenario[this.Level] >= 0)
            {
                truck.GetComponent<CargoLists>().CloseCargo();
                truck.GetComponent<CargoLists>().CargoNo = this.TrailerForLevesOnScenario[this.Level];
                truck.GetComponent<CargoLists>().UseCargo();
            }
        }
        if (this.Multi)
        {
            if (!PlayerPrefs.HasKey("PlayerPosXforMul") && !this.SpawnCheck)
            {
                // Without a saved pose the spawn is a random index in [0, Length), so SpanwPos
                // must not be empty. It is picked before Update checks it, and the spawning call
                // keeps that point.
                int spawnIndex = UnityEngine.Random.Range(0, this.SpanwPos.Length);
                this.SpawnPoint = this.SpanwPos[spawnIndex].position;
                this.SpawnEu = this.SpanwPos[spawnIndex].eulerAngles;
            }
            else if (PlayerPrefs.HasKey("PlayerPosXforMul"))
            {
                this.SpawnPoint = new Vector3(PlayerPrefs.GetFloat("PlayerPosXforMul"), PlayerPrefs.GetFloat("PlayerPosYforMul"), PlayerPrefs.GetFloat("PlayerPosZforMul"));
                this.SpawnEu = new Vector3(PlayerPrefs.GetFloat("PlayerEUXforMul"), PlayerPrefs.GetFloat("PlayerEUYforMul"), PlayerPrefs.GetFloat("PlayerEUZforMul"));
            }
            if (this.SpawnCheck)
            {
                this.rot.eulerAngles = this.SpawnEu;
                // Created through Photon in group 0, so it is instantiated on the other clients in
                // the room as well.
                GameObject multiTruck = PhotonNetwork.Instantiate(this.TrucksMulti[PlayerPrefs.GetInt("ChoosenCar")].name, this.SpawnPoint, this.rot, 0);
                multiTruck.tag = "Player";
                this.pcar.PlayerCar = multiTruck;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = multiTruck.transform;
                // The camera's third-person distance and height change only when the truck carries
                // an RCC_CameraConfig; otherwise they stay as they were.
                if (multiTruck.GetComponent<RCC_CameraConfig>() != null)
                {
                    GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().TPSDistance = multiTruck.GetComponent<RCC_CameraConfig>().distance;
                    GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().TPSHeight = multiTruck.GetComponent<RCC_CameraConfig>().height;
                }
                // Multi reads its cargo from CargoNoM, and Career reads from CargoNoS.
                if (PlayerPrefs.HasKey("CargoNoM"))
                {
                    print("sd");
                    multiTruck.GetComponent<CargoLists>().CargoNo = PlayerPrefs.GetInt("CargoNoM");
                    multiTruck.GetComponent<CargoLists>().UseCargo();
                }
                this.SpawnCheck = false;
            }
        }
        if (this.Career)
        {
            print(PlayerPrefs.GetFloat("PlayerPosXforCar"));
            // Career always spawns in this call: from a saved pose when one exists, otherwise from
            // a random SpanwPos entry, which then must not be empty.
            if (!PlayerPrefs.HasKey("PlayerPosXforCar"))
            {
                int careerSpawnIndex = UnityEngine.Random.Range(0, this.SpanwPos.Length);
                this.SpawnPoint = this.SpanwPos[careerSpawnIndex].position;
                this.SpawnEu = this.SpanwPos[careerSpawnIndex].eulerAngles;
            }
            else
            {
                this.SpawnPoint = new Vector3(PlayerPrefs.GetFloat("PlayerPosXforCar"), PlayerPrefs.GetFloat("PlayerPosYforCar"), PlayerPrefs.GetFloat("PlayerPosZforCar"));
                this.SpawnEu = new Vector3(PlayerPrefs.GetFloat("PlayerEUXforCar"), PlayerPrefs.GetFloat("PlayerEUYforCar"), PlayerPrefs.GetFloat("PlayerEUZforCar"));
            }
            this.rot.eulerAngles = this.SpawnEu;
            GameObject careerTruck = UnityEngine.Object.Instantiate<GameObject>(this.Trucks[PlayerPrefs.GetInt("ChoosenCar")], this.SpawnPoint, this.rot);
            careerTruck.tag = "Player";
            this.pcar.PlayerCar = careerTruck;
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().playerCar = careerTruck.transform;
            if (careerTruck.GetComponent<RCC_CameraConfig>() != null)
            {
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().TPSDistance = careerTruck.GetComponent<RCC_CameraConfig>().distance;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCC_Camera>().TPSHeight = careerTruck.GetComponent<RCC_CameraConfig>().height;
            }
            if (PlayerPrefs.HasKey("CargoNoS"))
            {
                careerTruck.GetComponent<CargoLists>().CargoNo = PlayerPrefs.GetInt("CargoNoS");
                careerTruck.GetComponent<CargoLists>().UseCargo();
            }
        }
    }

    /// <summary>
    /// In Multi, returns without saving or animating when no Player-tagged truck exists, such as
    /// while waiting to respawn. Each mode writes to its own key suffix, with y raised by 0.5, so a
    /// truck reloaded from those keys starts half a unit above where it was.
    /// </summary>
    public void SaveGame()
    {
        if (this.Multi && GameObject.FindGameObjectWithTag("Player") == null)
        {
            return;
        }
        this.Saving = true;
        if (this.Scenario)
        {
            PlayerPrefs.SetInt("Level", this.Level);
            PlayerPrefs.SetFloat("PlayerPosXforSce", GameObject.FindGameObjectWithTag("Player").transform.position.x);
            PlayerPrefs.SetFloat("PlayerPosYforSce", GameObject.FindGameObjectWithTag("Player").transform.position.y + 0.5f);
            PlayerPrefs.SetFloat("PlayerPosZforSce", GameObject.FindGameObjectWithTag("Player").transform.position.z);
            PlayerPrefs.SetFloat("PlayerEUXforSce", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.x);
            PlayerPrefs.SetFloat("PlayerEUYforSce", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.y);
            PlayerPrefs.SetFloat("PlayerEUZforSce", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.z);
        }
        if (this.Multi)
        {
            PlayerPrefs.SetFloat("PlayerPosXforMul", GameObject.FindGameObjectWithTag("Player").transform.position.x);
            PlayerPrefs.SetFloat("PlayerPosYforMul", GameObject.FindGameObjectWithTag("Player").transform.position.y + 0.5f);
            PlayerPrefs.SetFloat("PlayerPosZforMul", GameObject.FindGameObjectWithTag("Player").transform.position.z);
            PlayerPrefs.SetFloat("PlayerEUXforMul", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.x);
            PlayerPrefs.SetFloat("PlayerEUYforMul", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.y);
            PlayerPrefs.SetFloat("PlayerEUZforMul", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.z);
        }
        if (this.Career)
        {
            PlayerPrefs.SetFloat("PlayerPosXforCar", GameObject.FindGameObjectWithTag("Player").transform.position.x);
            PlayerPrefs.SetFloat("PlayerPosYforCar", GameObject.FindGameObjectWithTag("Player").transform.position.y + 0.5f);
            PlayerPrefs.SetFloat("PlayerPosZforCar", GameObject.FindGameObjectWithTag("Player").transform.position.z);
            PlayerPrefs.SetFloat("PlayerEUXforCar", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.x);
            PlayerPrefs.SetFloat("PlayerEUYforCar", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.y);
            PlayerPrefs.SetFloat("PlayerEUZforCar", GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.z);
        }
    }

    /// <summary>
    /// Does nothing when not in a Photon room.
    /// </summary>
    public void Leaving()
    {
        if (PhotonNetwork.inRoom)
        {
            PhotonNetwork.LeaveRoom();
        }
    }
}
