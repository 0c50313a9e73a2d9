/*
 * Sends the stored XP and level to the leaderboard once, under the name captured at Start.
 * UpLoadXPdata runs immediately, and its CancelInvoke stops the 100-second repeat. If a preference
 * is missing, the matching field keeps its existing value and that value is sent.
 */
using UnityEngine;
public class UploadXp : MonoBehaviour 
{
	public static UploadXp Instance;
	public int GetXp;
	public int Getlevel;
	public dreamloLeaderBoard Datastorage;
	public bool UpLoadingDataCompleted;
	[SerializeField]private  string USERNAME ;
	void Start () 
	{
		Instance = this;
		USERNAME=Social.localUser.userName;
		InvokeRepeating ("UpLoadXPdata", 0, 100f);
	}
	public void UpLoadXPdata()
	{		
		if (PlayerPrefs.HasKey ("totalXP")) 
		{
			GetXp = int.Parse (PlayerPrefs.GetString ("totalXP"));
		} 
		if (PlayerPrefs.HasKey ("currentLevel")) {
			Getlevel = int.Parse (PlayerPrefs.GetString ("currentLevel"));
		}
		UpLoadingDataCompleted = false;
		Datastorage.AddScore (USERNAME, GetXp, Getlevel);
		UpLoadingDataCompleted = true;
		print ("data upload complete");
		CancelInvoke ();
	}
}
