/*
 * Plays a menu chase: after chaseStartDelay the player starts its run animation and hoMove, and
 * callEnemyDelay seconds later makes the enemy run, so with the defaults the enemy starts 3.5
 * seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class MenuPlayer : MonoBehaviour {

	public MenuEnemy enemy;

	public string runAnimName;

	public float chaseStartDelay = 0.5f;
	public float callEnemyDelay = 3f;
	public float runSpeed = 1f;

	// Use this for initialization
	void Start () {

		animation[runAnimName].speed = runSpeed;
		StartCoroutine( Chase() );
	
	}

	IEnumerator Chase()
	{
		yield return new WaitForSeconds(chaseStartDelay);
		
		animation.Play(runAnimName);

		gameObject.GetComponent<hoMove>().StartMove();
		
		StartCoroutine( CallEnemy() );
	}

	IEnumerator CallEnemy()
	{
		yield return new WaitForSeconds(callEnemyDelay);
		
		enemy.Run();

	}
}
