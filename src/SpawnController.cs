/*
 * Each frame, one of sixteen SpawnActivator points is chosen from activationSerial and then gated
 * by the live enemy count. Start forces the serial to 1 and switches on the first point. Update
 * maps the serial to one section method, which activates that point, stores it in
 * currentActivationPoint and deactivates the other fifteen. CurrentActivationControl then reads
 * that shared field, so it must follow the section method in the same frame. This class writes the
 * serial only in Start, so the active point moves only when the serial is changed from outside
 * this class or in the Inspector.
 */
using UnityEngine;

/// <summary>
/// Keeps at most one of sixteen SpawnActivator points switched on, picked each frame from
/// activationSerial, and compares the number of live EnemyAI objects in the scene with spawnLimit.
/// </summary>
public class SpawnController : MonoBehaviour
{
    /// <summary>
    /// The most EnemyAI objects allowed in the scene. Once the count reaches this value, the
    /// current point is switched off. A value of 0 or less keeps it off every frame, because a
    /// count is never below 0.
    /// </summary>
    public int spawnLimit;
    /// <summary>
    /// Written by the section methods and toggled by CurrentActivationControl. After the first
    /// Update it names the point picked most recently.
    /// </summary>
    public SpawnActivator currentActivationPoint;
    //Spawn
    public SpawnActivator spawnActivationPoint_1, spawnActivationPoint_2, spawnActivationPoint_3, spawnActivationPoint_4, spawnActivationPoint_5, spawnActivationPoint_6, spawnActivationPoint_7, spawnActivationPoint_8, spawnActivationPoint_9, spawnActivationPoint_10, spawnActivationPoint_11, spawnActivationPoint_12, spawnActivationPoint_13, spawnActivationPoint_14, spawnActivationPoint_15, spawnActivationPoint_16;
    /// <summary>
    /// Values 1 to 16 pick the point with that number. Any other value, such as 0, -3 or 17, takes
    /// the default case and behaves like 1. Start overwrites the serialized value with 1.
    /// </summary>
    public int activationSerial;
    /// <summary>
    /// Rebuilt by CurrentActivationControl on every frame. Its length is the only thing this class
    /// uses.
    /// </summary>
    public EnemyAI[] enemies;

    // Start is called before the first frame update
    void Start()
    {
        // Whatever the Inspector held, every run begins in section 1.
        activationSerial = 1;
        currentActivationPoint = spawnActivationPoint_1;
        // Switches point 1 on before the first Update. That Update repeats the activation through
        // SetSpawnSection_1 and may then switch it off if the enemy limit is already met.
        currentActivationPoint.Activate();
    }

    // Update is called once per frame
    void Update()
    {
        // Each case calls the section method with the same number. Every section method calls all
        // sixteen point fields, so each of them must reference a SpawnActivator.
        switch (activationSerial)
        {
            case 1:
                SetSpawnSection_1();
                break;
            case 2:
                SetSpawnSection_2();
                break;
            case 3:
                SetSpawnSection_3();
                break;
            case 4:
                SetSpawnSection_4();
                break;
            case 5:
                SetSpawnSection_5();
                break;
            case 6:
                SetSpawnSection_6();
                break;
            case 7:
                SetSpawnSection_7();
                break;
            case 8:
                SetSpawnSection_8();
                break;
            case 9:
                SetSpawnSection_9();
                break;
            case 10:
                SetSpawnSection_10();
                break;
            case 11:
                SetSpawnSection_11();
                break;
            case 12:
                SetSpawnSection_12();
                break;
            case 13:
                SetSpawnSection_13();
                break;
            case 14:
                SetSpawnSection_14();
                break;
            case 15:
                SetSpawnSection_15();
                break;
            case 16:
                SetSpawnSection_16();
                break;
            default:
                // Out-of-range serials fall back to point 1. Without this, the previous point
                // would stay current and be gated as before.
                SetSpawnSection_1();
                break;
        }

        // Runs after the section method, so a point switched off at the limit stays off.
        CurrentActivationControl();
    }

    /// <summary>
    /// Works on whichever point the section method just recorded. With the count at or above
    /// spawnLimit that point gets Deactivate; below it, Activate. At the limit, the point therefore
    /// receives Activate and then Deactivate within one frame.
    /// </summary>
    private void CurrentActivationControl()
    {
        // FindObjectsOfType searches the whole scene on each call and by default skips inactive
        // objects. Every active EnemyAI counts toward the single limit, wherever it came from.
        enemies = FindObjectsOfType<EnemyAI>();
        // Example with spawnLimit 5: 5 enemies gives 5 >= 5, so the point is switched off. When
        // one dies, 4 < 5 switches it back on in the next frame.
        if (enemies.Length >= spawnLimit)
        {
            currentActivationPoint.Deactivate();
        }
        else
        {
            currentActivationPoint.Activate();
        }
    }

    /// <summary>
    /// Handles serial 1 and every serial outside 1 to 16. Point 1 alone gets Activate and points 2
    /// to 16 get Deactivate.
    /// </summary>
    private void SetSpawnSection_1()
    {        
        spawnActivationPoint_1.Activate();
        // CurrentActivationControl acts through this field, not on point 1 directly. If this
        // assignment were left out, the enemy limit would gate whichever point was recorded
        // before.
        currentActivationPoint = spawnActivationPoint_1;
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 2: point 2 gets Activate and becomes current, while points 1 and 3 to 16 get
    /// Deactivate.
    /// </summary>
    private void SetSpawnSection_2()
    {
        spawnActivationPoint_2.Activate();
        currentActivationPoint = spawnActivationPoint_2;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 3: same pattern with point 3. The calls repeat on every frame, even when the serial
    /// has not changed.
    /// </summary>
    private void SetSpawnSection_3()
    {
        spawnActivationPoint_3.Activate();
        currentActivationPoint = spawnActivationPoint_3;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 4: point 4 becomes current, and points 1 to 3 and 5 to 16 are deactivated in
    /// ascending order.
    /// </summary>
    private void SetSpawnSection_4()
    {
        spawnActivationPoint_4.Activate();
        currentActivationPoint = spawnActivationPoint_4;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 5: point 5 is activated and recorded. When the serial moves from 4 to 5, it is the
    /// Deactivate call in this method that switches point 4 off.
    /// </summary>
    private void SetSpawnSection_5()
    {
        spawnActivationPoint_5.Activate();
        currentActivationPoint = spawnActivationPoint_5;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 6: as in every section method, Activate comes first and none of the following
    /// Deactivate calls target the same point.
    /// </summary>
    private void SetSpawnSection_6()
    {
        spawnActivationPoint_6.Activate();
        currentActivationPoint = spawnActivationPoint_6;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 7: point 7 is activated and made current, and the remaining fifteen are deactivated.
    /// </summary>
    private void SetSpawnSection_7()
    {
        spawnActivationPoint_7.Activate();
        currentActivationPoint = spawnActivationPoint_7;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 8: point 8 becomes the one that CurrentActivationControl compares against spawnLimit
    /// in this frame.
    /// </summary>
    private void SetSpawnSection_8()
    {
        spawnActivationPoint_8.Activate();
        currentActivationPoint = spawnActivationPoint_8;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 9: point 9 is activated and recorded, and points 1 to 8 and 10 to 16 are deactivated.
    /// </summary>
    private void SetSpawnSection_9()
    {
        spawnActivationPoint_9.Activate();
        currentActivationPoint = spawnActivationPoint_9;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 10: point 10 becomes current, and all fifteen others receive Deactivate on every
    /// frame this serial holds.
    /// </summary>
    private void SetSpawnSection_10()
    {
        spawnActivationPoint_10.Activate();
        currentActivationPoint = spawnActivationPoint_10;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 11: point 11 is activated, and points 1 to 10 and 12 to 16 are switched off.
    /// </summary>
    private void SetSpawnSection_11()
    {
        spawnActivationPoint_11.Activate();
        currentActivationPoint = spawnActivationPoint_11;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 12: point 12 is activated and recorded, and the other fifteen are deactivated in
    /// ascending order.
    /// </summary>
    private void SetSpawnSection_12()
    {
        spawnActivationPoint_12.Activate();
        currentActivationPoint = spawnActivationPoint_12;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 13: point 13 becomes current, and the enemy limit is applied to it right after this
    /// method returns.
    /// </summary>
    private void SetSpawnSection_13()
    {
        spawnActivationPoint_13.Activate();
        currentActivationPoint = spawnActivationPoint_13;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 14: point 14 is activated, and points 1 to 13, 15 and 16 receive Deactivate.
    /// </summary>
    private void SetSpawnSection_14()
    {
        spawnActivationPoint_14.Activate();
        currentActivationPoint = spawnActivationPoint_14;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_15.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 15: point 15 is activated and recorded, and all others are switched off, including
    /// point 16 below.
    /// </summary>
    private void SetSpawnSection_15()
    {
        spawnActivationPoint_15.Activate();
        currentActivationPoint = spawnActivationPoint_15;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        spawnActivationPoint_16.Deactivate();
    }

    /// <summary>
    /// Serial 16, the highest valid value: point 16 is activated and becomes current.
    /// </summary>
    private void SetSpawnSection_16()
    {
        spawnActivationPoint_16.Activate();
        currentActivationPoint = spawnActivationPoint_16;
        spawnActivationPoint_1.Deactivate();
        spawnActivationPoint_2.Deactivate();
        spawnActivationPoint_3.Deactivate();
        spawnActivationPoint_4.Deactivate();
        spawnActivationPoint_5.Deactivate();
        spawnActivationPoint_6.Deactivate();
        spawnActivationPoint_7.Deactivate();
        spawnActivationPoint_8.Deactivate();
        spawnActivationPoint_9.Deactivate();
        spawnActivationPoint_10.Deactivate();
        spawnActivationPoint_11.Deactivate();
        spawnActivationPoint_12.Deactivate();
        spawnActivationPoint_13.Deactivate();
        spawnActivationPoint_14.Deactivate();
        // This is the last Deactivate. Point 16 is skipped because it was activated at the top of
        // this method.
        spawnActivationPoint_15.Deactivate();
    }

}
