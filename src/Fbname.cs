/*
 * Fills this object's Text with the saved "name" preference when that key exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fbname : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if(PlayerPrefs.HasKey("name")){
            GetComponent<Text>().text = PlayerPrefs.GetString("name");
        }
    }
}
