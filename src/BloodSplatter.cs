/*
 * Waits destroyTime seconds from Start, then destroys its own object, so each splatter cleans
 * itself up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BloodSplatter : MonoBehaviour {

	public float destroyTime;
	
	// Use this for initialization
	void Start () {
		

		StartCoroutine("destroy");
		
	}

	IEnumerator destroy()
	{
		yield return new WaitForSeconds(destroyTime);
		Destroy (this.gameObject);
	}
}
