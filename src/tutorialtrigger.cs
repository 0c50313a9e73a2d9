/*
 * Trigger zone that sets a tutorial flag when a Player-tagged object enters; the flag is chosen by
 * this object's name, Target (1) or Target (2).
 */
using UnityEngine;

public class tutorialtrigger : MonoBehaviour {

	public TutorialManager tutorialmanager;
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag=="Player")
		{						
			if(this.gameObject.name=="Target (1)")
			{
				tutorialmanager.isabletoFire=true;
			}
			if(this.gameObject.name=="Target (2)")
			{
				tutorialmanager.hasmovedtotowerenemy=true;
			}
		}
	}
}
