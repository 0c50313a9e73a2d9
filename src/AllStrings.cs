using UnityEngine;

public class AllStrings : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance and survives scene loads; nothing in this
	/// class assigns it.
	/// </summary>
	public static string AndroidTrackingID;
	public static string IOSTrackingID;
	public static string OtherTrackingID;
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
