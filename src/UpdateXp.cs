/*
 * Reconciles the locally stored XP and level with the player's leaderboard entry. LoadXPdata reads
 * the totalXP and currentLevel preferences, seeding 20 and 1 if they are missing, asks Datastorage
 * for the player's score, and then SetDatatoLocal reads it back with ToScore2. For an
 * authenticated user whose name matches, the larger value wins, and the entry's seconds field
 * holds the level. SetDatatoLocal calls CancelInvoke, so the load runs once, four seconds after
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UpdateXp : MonoBehaviour 
{
	public static UpdateXp Instance;
	public int GetXp;
	public int Getlevel;
	public dreamloLeaderBoard Datastorage;
	public bool LoadingDataCompleted;
	void Start () 
	{
		Instance=this;
		InvokeRepeating ("LoadXPdata", 4f, 100f);		
	}
	public void LoadXPdata()
	{
		LoadingDataCompleted = false;
		if (PlayerPrefs.HasKey ("totalXP")) 
		{
			GetXp = int.Parse (PlayerPrefs.GetString ("totalXP"));
		} 
		else 
		{
			GetXp = 20;
			PlayerPrefs.SetString ("totalXP", "20");
		}
		if (PlayerPrefs.HasKey ("currentLevel")) {
			Getlevel = int.Parse (PlayerPrefs.GetString ("currentLevel"));
		} else {
			Getlevel = 1;
			PlayerPrefs.SetString ("currentLevel", "1");
		}
		Datastorage.LoadPlayerScore (Social.localUser.userName);
		SetDatatoLocal ();
	}
	public void SetDatatoLocal()
	{
		dreamloLeaderBoard.Score score = Datastorage.ToScore2 ();
		if (Social.localUser.authenticated) {
			if (score.playerName != null) {
				print (score.playerName);
				if (score.playerName == Social.localUser.userName) {
					// Example: with local XP 20 and stored score 150, both become 150. With a
					// score of 10, the local 20 is kept.
					if (score.score > GetXp) {
						PlayerPrefs.SetString ("totalXP", score.score.ToString ());
						GetXp = score.score;
						print ("Score Updated");
					} else {
						GetXp = int.Parse (PlayerPrefs.GetString ("totalXP"));
					}
					if (score.seconds > Getlevel) {
						PlayerPrefs.SetString ("currentLevel", score.seconds.ToString ());
						Getlevel = score.seconds;
						print ("Level Updated");
					} else {
						Getlevel = int.Parse (PlayerPrefs.GetString ("currentLevel"));
					}
				}
			}
		}
		LoadingDataCompleted = true;
		CancelInvoke ();
	}
}
