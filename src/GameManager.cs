/*
 * Runs one stage scene. On start it stores the stage's scene index, resets the static Score and
 * game state, and sets the music volume from the main menu's sound setting. Each frame, Escape
 * switches between Playing and Paused by showing the pause menu and stopping time, and every score
 * label is refreshed from Score. Health changes keep the slider within its range. Restart,
 * MainMenu and Select_Stage first record Score as the selected stage's best and then load the next
 * scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public enum GameState { Playing, Paused, GameOver, LevelUP };

    public int currentstageno;
    static public int Score;

    public Text ScoreTxt;
    public Text ScoreTxt_pause;
    public Text ScoreTxt_levelUP;
    public Text GameOver;
    public Slider healthSlider;

    public GameObject Pausemenu;
    public AudioSource Bg_Music;
    public AudioSource Bg_Ev_Music;

    public GameObject GoogleAds;
    public GameObject CurrentAds;

    static public GameState gameState;
    // Start is called before the first frame update
    void Start()
    {

        // Restart loads the scene with this build index, so currentstageno must match this scene's
        // position in the build.
        PlayerPrefs.SetInt("CurrentStage",currentstageno);
        // Time.timeScale carries over between scenes, so this clears the 0 that a pause leaves
        // behind before a scene change.
        Time.timeScale = 1;
        Score = 0;
        gameState = GameState.Playing;

        if (MainMenuManager.soundSt == MainMenuManager.SoundSt.On)
        {
            Bg_Music.volume = 0.25f;
            Bg_Ev_Music.volume = 0.5f;
        }
        else if (MainMenuManager.soundSt == MainMenuManager.SoundSt.Off)
        {
            Bg_Music.volume = 0f;
            Bg_Ev_Music.volume = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only Playing and Paused respond to Escape, so the key does nothing in GameOver or
        // LevelUP.
        if (Input.GetKeyDown("escape") && gameState == GameState.Playing)
        {
            gameState = GameState.Paused;
            Pausemenu.SetActive(true);
            Time.timeScale = 0;
        }
        else if (Input.GetKeyDown("escape") && gameState == GameState.Paused)
        {
            gameState = GameState.Playing;
            Pausemenu.SetActive(false);
            Time.timeScale = 1;
        }
        // The labels are rewritten every frame, so a change to the static Score from anywhere
        // appears by the next frame.
        ScoreTxt.text = Score.ToString();
        ScoreTxt_pause.text = Score.ToString();
        ScoreTxt_levelUP.text = Score.ToString();
        GameOver.text = Score.ToString();
    }

    public void IncreaseHealth (int incrementVal)
    {
        // With value 90, max 100 and an increment of 20, the value becomes 110 and is then set
        // back to 100.
        healthSlider.value += incrementVal;
        if (healthSlider.value > healthSlider.maxValue)
        {
            healthSlider.value = healthSlider.maxValue;
        }
    }

    public void ReduceHealth(int reductionVal)
    {
        // With value 5, min 0 and a reduction of 10, the value becomes -5 and is then raised back
        // to 0.
        healthSlider.value -= reductionVal;
        if (healthSlider.value < healthSlider.minValue)
        {
            healthSlider.value = healthSlider.minValue;
        }
    }

    public void UpdateScore()
    {
        // Each of the five stages has its own best-score key, and any other stage value stores
        // nothing.
        if (SelectStageManager.stages == SelectStageManager.Stages.Stage_1)
        {
           // GetInt returns 0 for a missing key, so the first positive score on a stage is stored.
           if (Score > PlayerPrefs.GetInt("ScoreL1"))
           {
               PlayerPrefs.SetInt("ScoreL1", Score);
           }
        }
        else if (SelectStageManager.stages == SelectStageManager.Stages.Stage_2)
        {
            if (Score > PlayerPrefs.GetInt("ScoreL2"))
            {
                PlayerPrefs.SetInt("ScoreL2", Score);
            }
        }
        else if (SelectStageManager.stages == SelectStageManager.Stages.Stage_3)
        {
            if (Score > PlayerPrefs.GetInt("ScoreL3"))
            {
                PlayerPrefs.SetInt("ScoreL3", Score);
            }
        }
        else if (SelectStageManager.stages == SelectStageManager.Stages.Stage_4)
        {
            if (Score > PlayerPrefs.GetInt("ScoreL4"))
            {
                PlayerPrefs.SetInt("ScoreL4", Score);
            }
        }
        else if (SelectStageManager.stages == SelectStageManager.Stages.Stage_5)
        {
            if (Score > PlayerPrefs.GetInt("ScoreL5"))
            {
                PlayerPrefs.SetInt("ScoreL5", Score);
            }
        }
    }

    public void Restart()
    {
        UpdateScore();
        // The scene is reloaded from the index saved in Start, not from the active scene.
        SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("CurrentStage"));
    }

    public void MainMenu()
    {
        UpdateScore();
        // Build indices 1 and 2 are used as the main menu scene and the stage select scene.
        SceneManager.LoadSceneAsync(1);
    }
    public void Select_Stage()
    {
        UpdateScore();
        SceneManager.LoadSceneAsync(2);
    }
}
