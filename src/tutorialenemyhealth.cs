/*
 * Tells the tutorial which scripted enemy died: once the linked health reaches zero or below, it
 * sets the flag matching this GameObject's exact name; other names set nothing.
 */
using UnityEngine;

public class tutorialenemyhealth : MonoBehaviour
{
    public EnemyHealth enemyHealth;
    public TutorialManager tutorialmanager;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the flag is set again on each frame after death while this
        // object stays active.
        if (enemyHealth.health <= 0)
        {
            if (gameObject.name == "SoldierTier3")
            {
                tutorialmanager.haskilledfirstenemy = true;
            }
            else if (gameObject.name == "TowerSniper (1)")
            {
                tutorialmanager.haskilledtowerenemy = true;
            }
            else if (gameObject.name == "Soldier (3)")
            {
                tutorialmanager.haskilledlastenemy = true;
            }
        }
    }
}
