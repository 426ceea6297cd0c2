/*
 * Picks a starting graphics quality on first run from the device's memory and stores it in
 * PlayerPrefs with default control and game settings. It then sets ten tree materials to SpeedTree
 * or plain diffuse shaders to match the stored level.
 */
using UnityEngine;

public class Quality : MonoBehaviour
{
    float Value;
    public Material Bark, Leaf, Bark1, Leaf1, sBark, sLeaf, sBark_, sLeaf_, sBark1, sLeaf1;
    void Start()
    {
        Time.timeScale = 1;
        // System RAM plus video memory in megabytes; a device with 3072 and 1024 gives 4096, which
        // takes the top branch and level 3.
        Value = (SystemInfo.systemMemorySize+SystemInfo.graphicsMemorySize);
        // A missing Quality key marks a first run; the tiers give 3 above 4000, 2 above 3000, 1
        // above 2000 or above 1000 with more than two cores, otherwise 0.
        if (!PlayerPrefs.HasKey("Quality"))
        {
                if(Value > 4000)
                {
                PlayerPrefs.SetInt("Quality", 3);
                // QualityMax is stored with the same detected level as Quality.
                PlayerPrefs.SetInt("QualityMax", 3);
                QualitySettings.SetQualityLevel(3);
                    
                }
                    else if(Value > 3000)
                    {
                PlayerPrefs.SetInt("Quality", 2);
                PlayerPrefs.SetInt("QualityMax", 2);
                QualitySettings.SetQualityLevel(2);
                    }
                        else if(Value > 2000)
                        {
                PlayerPrefs.SetInt("Quality", 1);
                PlayerPrefs.SetInt("QualityMax", 1);
                QualitySettings.SetQualityLevel(1);
                        }
                            else if(Value > 1000 && SystemInfo.processorCount > 2)
                            {
                PlayerPrefs.SetInt("Quality", 1);
                PlayerPrefs.SetInt("QualityMax", 1);
                QualitySettings.SetQualityLevel(1);
                            }
                                else
                                {

                PlayerPrefs.SetInt("Quality", 0);
                PlayerPrefs.SetInt("QualityMax", 0);
                QualitySettings.SetQualityLevel(0);
                                }
            print(QualitySettings.GetQualityLevel());
            PlayerPrefs.SetInt("BT55865", 1);
            PlayerPrefs.SetInt("Steer", 0);
            PlayerPrefs.SetFloat("SensVal", 5);
            PlayerPrefs.SetInt("AccountBalance", 999999999);

            PlayerPrefs.SetString("CargoPointM", "Dock");
            PlayerPrefs.SetString("CargoPointS", "Dock");
            PlayerPrefs.SetInt("CargoNoM", 0);
            PlayerPrefs.SetInt("CargoNoS",0);
            //Reset Settings

            RCC_Settings.Instance.UIButtonSensitivity = 5f;
            RCC_Settings.Instance.gyroSensitivity = 2f;
            PlayerPrefs.SetFloat("Sensitivity", 2);
            PlayerPrefs.SetInt("SteerMethod", 1);
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"));

        }
        else if (!PlayerPrefs.HasKey("BT55865"))
        {
            // Runs only when settings exist but the BT55865 key does not; setting that key here,
            // and in the first-run branch, keeps this branch to a single run.
            PlayerPrefs.SetInt("AccountBalance", 1000000);
            PlayerPrefs.SetInt("Infinity", 1);
            PlayerPrefs.SetInt("BT55865", 1);
        }
        // Comes after the first-run branch so the shaders follow the level just written.
        ShaderCheck();
    }
    /// <summary>
    /// Levels 2 and 3 give SpeedTree to all ten materials; levels 0 and 1 give Diffuse to bark and
    /// Transparent/Diffuse to leaves. Being public, it can be run again after Quality changes.
    /// </summary>
    public void ShaderCheck()
    {
        if (PlayerPrefs.GetInt("Quality") > 1)
        {

            Bark.shader = Shader.Find("Nature/SpeedTree");
            Leaf.shader = Shader.Find("Nature/SpeedTree");
            Bark1.shader = Shader.Find("Nature/SpeedTree");
            Leaf1.shader = Shader.Find("Nature/SpeedTree");
            sBark.shader = Shader.Find("Nature/SpeedTree");
            sLeaf.shader = Shader.Find("Nature/SpeedTree");
            sBark1.shader = Shader.Find("Nature/SpeedTree");
            sLeaf1.shader = Shader.Find("Nature/SpeedTree");
            sBark_.shader = Shader.Find("Nature/SpeedTree");
            sLeaf_.shader = Shader.Find("Nature/SpeedTree");
        }
        else
        {

            Bark.shader = Shader.Find("Diffuse");
            Leaf.shader = Shader.Find("Transparent/Diffuse");
            Bark1.shader = Shader.Find("Diffuse");
            Leaf1.shader = Shader.Find("Transparent/Diffuse");
            sBark.shader = Shader.Find("Diffuse");
            sLeaf.shader = Shader.Find("Transparent/Diffuse");
            sBark1.shader = Shader.Find("Diffuse");
            sLeaf1.shader = Shader.Find("Transparent/Diffuse");
            sBark_.shader = Shader.Find("Diffuse");
            sLeaf_.shader = Shader.Find("Transparent/Diffuse");
        }
    }
}
