/*
 * Static XP total and current level, readable by any script without an instance.
 */
using UnityEngine;

public class CloudVariables : MonoBehaviour {

	public static int TotalXp;

	public static int Currentlevel;
}
