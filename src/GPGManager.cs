/*
 * Bridges game progress to the Unity Social API, which the Play Games plugin can back. Start
 * copies the five per-level scores from PlayerPrefs into static fields, then submits their total
 * to the leaderboard and marks the game-start achievement complete. Each remaining static method
 * reports one achievement's progress with a fixed value: 100 for the plain ones and 0 for the
 * R-prefixed stage methods, and every result callback discards the success flag. The two instance
 * methods open the platform's leaderboard and achievement screens.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;                       
public class GPGManager : MonoBehaviour {

    /// <summary>
    /// Filled from PlayerPrefs in Start; GetInt yields 0 for a key that was never set, and nothing
    /// in this class reads these fields back.
    /// </summary>
    public static int Score_L1;
    public static int Score_L2;
    public static int Score_L3;
    public static int Score_L4;
    public static int Score_L5;
    public void Start()
    {
        Score_L1 = PlayerPrefs.GetInt("ScoreL1");
        Score_L2 = PlayerPrefs.GetInt("ScoreL2");
        Score_L3 = PlayerPrefs.GetInt("ScoreL3");
        Score_L4 = PlayerPrefs.GetInt("ScoreL4");
        Score_L5 = PlayerPrefs.GetInt("ScoreL5");
        UpdateLeaderboard();
        UpdateGameStart();
    }
    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    public void ShowAchivment()
    {
        Social.ShowAchievementsUI();
    }
    public static void UpdateLeaderboard()
    {
        // Sums the stored keys directly rather than the static fields, so the total reflects
        // PlayerPrefs at call time; e.g. scores 120, 80, 0, 0, 0 submit 200. The empty callback
        // ignores failures, so nothing retries.
        Social.ReportScore(PlayerPrefs.GetInt("ScoreL1") + PlayerPrefs.GetInt("ScoreL2") + PlayerPrefs.GetInt("ScoreL3") + PlayerPrefs.GetInt("ScoreL4") + PlayerPrefs.GetInt("ScoreL5"), 
            "LEADERBOARD_ID_HIGH_SCORES", (bool success) => { });
    }
    public static void UpdateGameStart()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_GAME_START", 100, (bool success) => { });
    }
    public static void UpdateAchivmentFbsignin()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_FACEBOOK_SIGN_IN", 100, (bool success) => { });
    }
    public static void UpdateAchivmentFbshare()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_FACEBOOK_SHARE", 100, (bool success) => { });
    }
    public static void UpdateAchivmentRS1()
    {
        // Reports 0 for stage 1, the counterpart of UpdateAchivmentS1 which reports 100; RS2 to
        // RS4 pair with S2 to S4 the same way.
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_1", 0, (bool success) => { });
    }
    public static void UpdateAchivmentS1()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_1", 100, (bool success) => { });
    }
    public static void UpdateAchivmentRS2()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_2", 0, (bool success) => { });
    }
    public static void UpdateAchivmentS2()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_2", 100, (bool success) => { });
    }
    public static void UpdateAchivmentS3()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_3", 100, (bool success) => { });
    }
    public static void UpdateAchivmentRS3()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_3", 0, (bool success) => { });
    }
    public static void UpdateAchivmentS4()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_4", 100, (bool success) => { });
    }
    public static void UpdateAchivmentRS4()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_STAGE_4", 0, (bool success) => { });
    }
    public static void UpdateAchivmentboss1()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_BOSS_1", 100, (bool success) => { });
    }
    public static void UpdateAchivmentboss2()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_BOSS_2", 100, (bool success) => { });
    }
    public static void UpdateAchivmentboss3()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_BOSS_3", 100, (bool success) => { });
    }
    public static void UpdateAchivmentboss4()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_BOSS_4", 100, (bool success) => { });
    }
    public static void UpdateAchivmentboss5()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_BOSS_5", 100, (bool success) => { });
    }
    public static void UpdateAchivmentfblike()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_FACEBOOK_LIKE", 100, (bool success) => { });
    }
}
