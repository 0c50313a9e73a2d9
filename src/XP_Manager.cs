/*
 * Per-kill XP values live in statics and are picked in Start from the level band of
 * XpManager.currentlevel. Earned XP builds up in tempXp until addtoTotalXp adds it to
 * XpManager.TotalXp and saves it. The Add methods read the statics, so they add whatever values
 * the last Start set, and zero before any Start has run.
 */
using UnityEngine;

public class XP_Manager : MonoBehaviour
{
    public static int soldierKill;
    public static int captainKill;
    public static int generalKill;
    public static int TankDestroy;
    public static int tempXp;

    // Start is called before the first frame update
    void Start()
    {

        // Each Start clears the pending XP. Any amount not yet passed to addtoTotalXp is dropped
        // when another instance starts.
        tempXp = 0;

        
        // The bands are 0–4, 5–9, 10–24, 25–49 and 50 up. A level below 0 matches none of them
        // and keeps the previous values, which are zero on first load. For example,
        // at level 12 a soldier gives 5 and a tank gives 50.
        if (XpManager.currentlevel >= 0 && XpManager.currentlevel < 5)
        {
            
            soldierKill = 1 * 1;
            captainKill = 2 * 1;
            generalKill = 5 * 1;
            TankDestroy = 10 * 1;

        }
        else if (XpManager.currentlevel >= 5 && XpManager.currentlevel < 10)
        {
            
            soldierKill = 2 * 1;
            captainKill =4 * 1;
            generalKill = 10 * 1;
            TankDestroy = 20 * 1;
        }
        else if (XpManager.currentlevel >= 10 && XpManager.currentlevel < 25)
        {
            
            soldierKill = 5 * 1;
            captainKill = 10 * 1;
            generalKill = 25 * 1;
            TankDestroy = 50 * 1;
        }
        else if (XpManager.currentlevel >= 25 && XpManager.currentlevel < 50)
        {
            
            soldierKill = 10 * 1;
            captainKill = 20 * 1;
            generalKill = 50 * 1;
            TankDestroy = 100 * 1;
        }
        else if (XpManager.currentlevel >= 50)
        {
            
            soldierKill = 50 * 1;
            captainKill = 100 * 1;
            generalKill = 250 * 1;
            TankDestroy = 500 * 1;
        }
    }

    

    /// <summary>
    /// Adds the soldier value to the pending XP. The print only logs the current level.
    /// </summary>
    public static void AddsoilderXp()
    {
        tempXp += soldierKill;
        print(XpManager.currentlevel);
    }

    public static void AddCaptainXp()
    {
        tempXp += captainKill;
        print(XpManager.currentlevel);
    }

    public static void AddGeneralXp()
    {
        tempXp += generalKill;
        print(XpManager.currentlevel);
    }

    public static void AddTankDestroyXp()
    {
        tempXp += TankDestroy;
        print(XpManager.currentlevel);
    }

    /// <summary>
    /// tempXp is not reset here; only Start resets it.
    /// </summary>
    public static void addtoTotalXp()
    {
        XpManager.TotalXp += tempXp;
        PlayerPrefs.SetString("totalXP", XpManager.TotalXp.ToString());
        // Raises the level by at most one per call, even if TotalXp passes more than one target.
        // Both the XP total and the level are saved as strings under separate PlayerPrefs keys.
        if (XpManager.TotalXp >= XpManager.TargetXpforcurrentlevel)
        {
            XpManager.currentlevel++;
            PlayerPrefs.SetString("currentLevel", XpManager.currentlevel.ToString());
        }
    }
}
