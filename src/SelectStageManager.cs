/*
 * Drives the stage-select screen: Start enables all five stage buttons, SelectStage records the
 * chosen stage and loads its scene asynchronously, and Escape returns to scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectStageManager : MonoBehaviour
{
    public Button Stage1;
    public Button Stage2;
    public Button Stage3;
    public Button Stage4;
    public Button Stage5;

    public enum Stages
    {
        Stage_1 = 0,
        Stage_2,
        Stage_3,
        Stage_4,
        Stage_5,
    }

    public static Stages stages;

    public GameObject GoogleAds;
    public GameObject CurrentAds;
    void Start()
    {
        Stage1.interactable = true;
        Stage2.interactable = true;
        Stage3.interactable = true;
        Stage4.interactable = true;
        Stage5.interactable = true;
    }

    /// <summary>
    /// Takes a build scene index, not a stage number: 3 to 7 map to Stage_1 to Stage_5, so i = 5
    /// sets Stage_3, saves 5 as CurrentStage and loads scene 5. Any other value leaves stages
    /// unchanged but is still saved and loaded.
    /// </summary>
    public void SelectStage(int i)
    {
        if (i == 3)
        {
            stages = Stages.Stage_1;
        }
        else if (i == 4)
        {
            stages = Stages.Stage_2;
        }
        else if (i == 5)
        {
            stages = Stages.Stage_3;
        }
        else if (i == 6)
        {
            stages = Stages.Stage_4;
        }
        else if (i == 7)
        {
            stages = Stages.Stage_5;
        }

        
        PlayerPrefs.SetInt("CurrentStage", i);

        SceneManager.LoadSceneAsync(i);
    }


    void Update()
    {
      
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadSceneAsync(1);
        }
    }


}
