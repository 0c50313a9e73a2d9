/*
 * Works out level XP thresholds from the stored XP and level and shows them in the UI. Start seeds
 * missing preferences (XP 20, level 1) and parses them. It then picks a multiplier by level band,
 * so target XP = 100 × level × multiplier, and Interval is the gap from the previous level's
 * target. Update copies the static values into serialized instance fields for inspection, writes
 * the texts, and sets the slider to the progress within the current interval.
 */
using UnityEngine;
using UnityEngine.UI;
public class XpManager : MonoBehaviour 
{
	public static int TotalXp;
	[SerializeField]public float _TotalXp;
	public static int currentlevel;
	[SerializeField]public int _currentlevel;
	public static int TargetXpforcurrentlevel;
	[SerializeField]public float _TargetXpforcurrentlevel;
	public static int TargetXpforpreviouslevel;
	[SerializeField]public int _TargetXpforpreviouslevel;
	public static int Interval;
	[SerializeField]public float _Interval;
	public static float levelconstant;
	[SerializeField]public float _levelconstant;
	public Text CurrentLevel;
	public Text Xp;
	public Text TargetXp;
	public Slider xp;
	private const string SAVE_XP = "totalXP"; 
	private const string SAVE_LEVEL = "currentLevel";
	public void Start () 
	{
		if(!PlayerPrefs.HasKey (SAVE_XP))
		{
			PlayerPrefs.SetString (SAVE_XP,"20");
		}
		if(!PlayerPrefs.HasKey (SAVE_LEVEL))
		{
			PlayerPrefs.SetString (SAVE_LEVEL,"1");
		}
		TotalXp=int.Parse(PlayerPrefs.GetString(SAVE_XP));
		currentlevel=int.Parse(PlayerPrefs.GetString(SAVE_LEVEL));
		//1--->4
		if (currentlevel > 0 && currentlevel < 5) 
		{
			levelconstant = 1.5f;
			TargetXpforcurrentlevel = (int)(100 * currentlevel * levelconstant);
			TargetXpforpreviouslevel = (int)(100 * (currentlevel - 1) * levelconstant);
			Interval = TargetXpforcurrentlevel - TargetXpforpreviouslevel;
		} 
		//5--->9
		else if (currentlevel >= 5 && currentlevel < 10) 
		{
			levelconstant = 1.75f;
			TargetXpforcurrentlevel = (int)(100 * currentlevel * levelconstant);
			TargetXpforpreviouslevel = (int)(100 * (currentlevel - 1) * levelconstant);
			Interval = TargetXpforcurrentlevel - TargetXpforpreviouslevel;
		} 
		//10--->24
		else if (currentlevel >= 10 && currentlevel < 25) 
		{
			levelconstant = 2f;
			TargetXpforcurrentlevel = (int)(100 * currentlevel * levelconstant);
			TargetXpforpreviouslevel = (int)(100 * (currentlevel - 1) * levelconstant);
			Interval = TargetXpforcurrentlevel - TargetXpforpreviouslevel;
		} 
		//25--->49
		else if (currentlevel >= 25 && currentlevel < 50) 
		{
			levelconstant = 2.25f;
			TargetXpforcurrentlevel = (int)(100 * currentlevel * levelconstant);
			TargetXpforpreviouslevel = (int)(100 * (currentlevel - 1) * levelconstant);
			Interval = TargetXpforcurrentlevel - TargetXpforpreviouslevel;
		}  
		//50 and up
		else if (currentlevel >= 50) 
		{
			levelconstant = 2.5f;
			TargetXpforcurrentlevel = (int)(100 * currentlevel*levelconstant); 
			TargetXpforpreviouslevel = (int)(100 * (currentlevel - 1) * levelconstant); 
			Interval = TargetXpforcurrentlevel - TargetXpforpreviouslevel;
		}											
	}
	void Update () 
	{
		_TotalXp = TotalXp;
		_TargetXpforcurrentlevel = TargetXpforcurrentlevel;
		_Interval = Interval;
		_currentlevel = currentlevel; 
		_levelconstant =levelconstant;
		CurrentLevel.text = currentlevel.ToString ();
		Xp.text = TotalXp.ToString ();
		TargetXp.text = TargetXpforcurrentlevel.ToString ();
		// Gives the fraction of the interval covered. With XP 400, target 450 and interval 150,
		// the value is 1 − 50/150 ≈ 0.67. The float fields prevent integer division.
		xp.value = 1 - (_TargetXpforcurrentlevel - _TotalXp) / _Interval;
		print (xp.value.ToString());
	}
}
