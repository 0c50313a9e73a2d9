/*
 * Makes enemies jump: an Enemy that enters jumps toward its current facing unless it is dying.
 */
using UnityEngine;

public class JumpHelper : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Enemy")
		{

			
			if (other.gameObject.GetComponent<EnemyAI> ().enemyState == EnemyAI.EnemyState.righsidefaced)
			{
				// The jump direction follows enemyState, and the jump sets the velocity outright,
				// so any earlier horizontal speed is replaced.
				other.gameObject.GetComponent<EnemyAI> ().enemyState = EnemyAI.EnemyState.righsidefaced;
				if(other.gameObject.GetComponent<EnemyAI> ().enemy_Mode != EnemyAI.Enemy_Mode.Die)
				{
				other.gameObject.GetComponent<EnemyAI> ().jumpRight ();
				} 

			}
			else if (other.gameObject.GetComponent<EnemyAI> ().enemyState == EnemyAI.EnemyState.leftsidefaced) 
			{
				other.gameObject.GetComponent<EnemyAI> ().enemyState = EnemyAI.EnemyState.leftsidefaced;
				if(other.gameObject.GetComponent<EnemyAI> ().enemy_Mode != EnemyAI.Enemy_Mode.Die)
				{
				other.gameObject.GetComponent<EnemyAI> ().jumpLeft ();
				}
			}


		}
	}

}
