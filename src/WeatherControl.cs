/*
 * Blends the scene between clear and stormy weather over several seconds, easing the sky material,
 * fog, ambient colours, sun intensity, wind, grass waving and rain and wind audio each frame.
 * ChangeWeather, on the V key, rolls a chance and on success sets Coloring, then a coroutine turns
 * on Storm after 10 s and clears Coloring after 20 s. CalmWeather, on the B key, sets Calming to
 * ease those values back, and after 20 s clears Storm and stops the rain and the audio. Update and
 * the coroutines share the Coloring, Calming and Storm flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeatherControl : MonoBehaviour {
    public Material Sky;
    float Blend;
    int Zar;
    public int Possibilty;
    public bool Calming;
    public bool Coloring;
    public Color[] Fogs, Ambients;
    GameObject[] Canvases;
    public WindZone Wind;
    public Terrain Terra;
    Vector3 Camps;
    Vector3 goPos;
    public bool Storm;
    float DistFloat;
    float distCount;
    float TurnCount;
    float TurnAmount;
    Light Sun;
    float StartFogEnd;
    public AudioSource Rain, WindA; 

    RCC_GroundMaterials RCCGroundMaterialsInstance;

    /// <summary>
    /// Fetches the ground materials singleton on first use and caches it for later calls.
    /// </summary>
    RCC_GroundMaterials RCCGroundMaterials {
        get {
            if (RCCGroundMaterialsInstance == null)
                RCCGroundMaterialsInstance = RCC_GroundMaterials.Instance;

            return RCCGroundMaterialsInstance;
        }
    }

    RCC_GroundMaterials physicsMaterials { get { return RCCGroundMaterials; } }
    RCC_GroundMaterials.GroundMaterialFrictions[] physicsFrictions { get { return RCCGroundMaterials.frictions; } }
    public RainFollow myRain;
    // Start is called before the first frame update
    void Start() {
        Sky.SetFloat("_Blend", 0f);
        // Storm sets index 1 to 1 and Calming sets it back to this start value of 2.
        RCCGroundMaterials.terrainSplatMapIndex[1] = 2;
        // Wind and grass changes apply only when the stored "Quality" setting is above 1;
        // otherwise grass waving starts at zero and the blends leave it there.
        if (PlayerPrefs.GetInt("Quality") > 1) {
            Terra.terrainData.wavingGrassAmount = 0.2f;
            Terra.terrainData.wavingGrassSpeed = 0.2f;
            Terra.terrainData.wavingGrassStrength = 0.2f;
        } else {
            Terra.terrainData.wavingGrassAmount = 0f;
            Terra.terrainData.wavingGrassSpeed = 0f;
            Terra.terrainData.wavingGrassStrength = 0f;
        }
        
        // Needs a scene object named "Sun" with a Light, which both blends dim or brighten.
        Sun = GameObject.Find("Sun").GetComponent<Light>();
        // Kept so that Calming can ease the fog back to its starting end distance.
        StartFogEnd = RenderSettings.fogEndDistance;
        

    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown("v")) {
            ChangeWeather();
        }
        if (Input.GetKeyDown("b")) {
            CalmWeather();
        }
        if (Storm) {
            // DistFloat is a random 0.1–0.5 s timer. The sound ramps only on the frames it runs
            // out; Raining stays true until the storm ends.
            if (DistFloat <= 0) {
                DistFloat = Random.Range(0.1f, 0.5f);
                distCount = Random.Range(4.5f, 6f);
                TurnCount = Random.Range(-5f, 5f);
                
                // Each expiry adds only deltaTime/2: at 60 fps that is about 0.008, and with one
                // expiry every 0.3 s on average, full volume takes roughly 36 s.
                Rain.volume = Mathf.MoveTowards(Rain.volume, 1, Time.deltaTime / 2);
                WindA.volume = Mathf.MoveTowards(WindA.volume, 1, Time.deltaTime / 2);
                RCCGroundMaterials.terrainSplatMapIndex[1] = 1;
                myRain.Raining = true;
            } else {
                DistFloat -= Time.deltaTime;
            }

        }
        if (Coloring) {
            // The material gets Blend before it advances, so the sky lags the fog and ambient
            // colours by one frame.
            Sky.SetFloat("_Blend", Blend);
            // Blend moves 0.1 per second, so the full storm look takes 10 s, which matches the
            // first wait in stopCount.
            Blend = Mathf.MoveTowards(Blend, 1, Time.deltaTime / 10);
            RenderSettings.fogColor = Color.Lerp(Fogs[0], Fogs[1], Blend);
            // Ambients must hold at least six colours: 0 to 2 are clear sky, equator and ground,
            // and 3 to 5 their storm versions.
            RenderSettings.ambientSkyColor = Color.Lerp(Ambients[0], Ambients[3], Blend);
            RenderSettings.ambientEquatorColor = Color.Lerp(Ambients[1], Ambients[4], Blend);
            RenderSettings.ambientGroundColor = Color.Lerp(Ambients[2], Ambients[5], Blend);
            // These Lerp calls move a fraction of the remaining gap each frame, so fog, sun and
            // wind close in on their targets without ever quite reaching them.
            RenderSettings.fogStartDistance = Mathf.Lerp(RenderSettings.fogStartDistance, -10, Time.deltaTime);
            RenderSettings.fogEndDistance = Mathf.Lerp(RenderSettings.fogEndDistance, 40, Time.deltaTime / 4);
            Sun.intensity = Mathf.Lerp(Sun.intensity, 0.65f, Time.deltaTime / 10);
            if (PlayerPrefs.GetInt("Quality") > 1) {
                Wind.windMain = Mathf.Lerp(Wind.windMain, 1, Time.deltaTime);
                Wind.windTurbulence = Mathf.Lerp(Wind.windTurbulence, 10f, Time.deltaTime / 5);
                Terra.terrainData.wavingGrassAmount = Mathf.Lerp(Terra.terrainData.wavingGrassAmount, 1f, Time.deltaTime / 5);
                Terra.terrainData.wavingGrassSpeed = Mathf.Lerp(Terra.terrainData.wavingGrassSpeed, 1f, Time.deltaTime / 5);
                Terra.terrainData.wavingGrassStrength = Mathf.Lerp(Terra.terrainData.wavingGrassStrength, 1f, Time.deltaTime / 5);
            }
        }
        if (Calming) {
            RCCGroundMaterials.terrainSplatMapIndex[1] = 2;
            Rain.volume = Mathf.MoveTowards(Rain.volume, 0, Time.deltaTime / 2);
            WindA.volume = Mathf.MoveTowards(WindA.volume, 0, Time.deltaTime / 2);
            Sky.SetFloat("_Blend", Blend);
            Blend = Mathf.MoveTowards(Blend, 0, Time.deltaTime / 10);
            RenderSettings.fogColor = Color.Lerp(Fogs[0], Fogs[1], Blend);
            RenderSettings.ambientSkyColor = Color.Lerp(Ambients[0], Ambients[3], Blend);
            RenderSettings.ambientEquatorColor = Color.Lerp(Ambients[1], Ambients[4], Blend);
            RenderSettings.ambientGroundColor = Color.Lerp(Ambients[2], Ambients[5], Blend);
            RenderSettings.fogStartDistance = Mathf.Lerp(RenderSettings.fogStartDistance, 5, Time.deltaTime);
            RenderSettings.fogEndDistance = Mathf.Lerp(RenderSettings.fogEndDistance, StartFogEnd, Time.deltaTime / 4);
            Sun.intensity = Mathf.Lerp(Sun.intensity, 1, Time.deltaTime / 10);
            if (PlayerPrefs.GetInt("Quality") > 1) {
                Wind.windMain = Mathf.Lerp(Wind.windMain, 0.2f, Time.deltaTime);
                Wind.windTurbulence = Mathf.Lerp(Wind.windTurbulence, 0.5f, Time.deltaTime / 5);
                Terra.terrainData.wavingGrassAmount = Mathf.Lerp(Terra.terrainData.wavingGrassAmount, 0.2f, Time.deltaTime / 5);
                Terra.terrainData.wavingGrassSpeed = Mathf.Lerp(Terra.terrainData.wavingGrassSpeed, 0.2f, Time.deltaTime / 5);
                Terra.terrainData.wavingGrassStrength = Mathf.Lerp(Terra.terrainData.wavingGrassStrength, 0.2f, Time.deltaTime / 5);
            }
            // TurnAmount only ever decays toward zero here.
            TurnAmount = Mathf.Lerp(TurnAmount, 0f, Time.deltaTime * 2);
        }
    }
    public void ChangeWeather() {
        // The integer Random.Range excludes 100, so Zar is 0 to 99 and Possibilty works as a
        // percentage: 30 gives a 30% chance, 0 never passes and 100 always does.
        Zar = Random.Range(0, 100);
        if (Zar < Possibilty) {
            Rain.Play();
            WindA.Play();
            Coloring = true;
            // Each successful roll starts another timer, so repeated presses overlap.
            StartCoroutine(stopCount());
        }
    }
    IEnumerator stopCount() {
        yield return new WaitForSeconds(10f);
        Canvases = GameObject.FindGameObjectsWithTag("RainVoid");
        Storm = true;
        yield return new WaitForSeconds(10f);
        // Storm stays on after the colour blend ends; only CalmCount clears it.
        Coloring = false;
    }
    public void CalmWeather() {
        Calming = true;
        StartCoroutine(CalmCount());
    }
    IEnumerator CalmCount() {
        yield return new WaitForSeconds(10f);
        Canvases = GameObject.FindGameObjectsWithTag("RainVoid");
        yield return new WaitForSeconds(10f);
        // Calming ends after 20 s, whether or not the eased values have reached their clear
        // settings.
        Calming = false;
        Storm = false;
        myRain.Raining = false;
        Rain.Stop();
        WindA.Stop();

    }

}
