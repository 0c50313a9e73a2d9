using UnityEngine;
using UnityEngine.UI;

public class grandecount : MonoBehaviour {
    public PlayerController PC;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame; needs PC assigned and a Text on this object.
        GetComponent<Text>().text = "x " + PC.grenadesLeft.ToString();
        
    }
}
