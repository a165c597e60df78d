/*
 * Runs one animal's life. Provoke turns an idle animal into a runner, and Update chases the player
 * and bites once a second while in reach. TakeDamage leads to Die, which pays out through
 * Controller and GameController, unlocks a boss on its first death, and removes the object.
 */
using UnityEngine;

/// <summary>
/// A hunted animal: idle until provoked, then it runs at the player and bites within reach. Its
/// death pays its meat and counts the kill.
/// </summary>
public class Enemy : MonoBehaviour {
	public Constants.EnemyType type;
	public Constants.ExtraType extra;
	public int value;
	public int health = 1;
	public float speed = 4.0f;
	public float reach = 2.0f;
	public int damage = 5;
	public bool isBoss;
	public Constants.EnemyState state = Constants.EnemyState.kEnemyIdle;

	private float attackTime;

	public void Provoke () {
		// A dead animal cannot be woken again.
		if (state != Constants.EnemyState.kEnemyDead) {
			state = Constants.EnemyState.kEnemyRunning;
		}
	}

	void Update () {
		GameController controller = GameController.SharedController ();
		// Idle and dead animals do nothing, and no animal acts while the controller's CanInteract
		// is false.
		if ((state != Constants.EnemyState.kEnemyRunning && state != Constants.EnemyState.kEnemyAttacking) || !controller.CanInteract) {
			return;
		}

		Vector3 target = controller.player.transform.position;
		if (Vector3.Distance (transform.position, target) > reach) {
			state = Constants.EnemyState.kEnemyRunning;
			transform.LookAt (target);
			transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		} else {
			// One bite a second while in reach.
			state = Constants.EnemyState.kEnemyAttacking;
			// attackTime builds up only while in reach; with 0.02-second frames, that is roughly
			// one bite per 50 frames.
			attackTime += Time.deltaTime;
			if (attackTime >= 1.0f) {
				attackTime = 0;
				controller.ApplyPlayerDamage (damage);
			}
		}
	}

	public void TakeDamage (int damageValue) {
		// Without this guard, a second hit on a dead animal could pay for and count it twice.
		if (state == Constants.EnemyState.kEnemyDead) {
			return;
		}
		health -= damageValue;
		if (health <= 0) {
			Die ();
		}
	}

	void Die () {
		state = Constants.EnemyState.kEnemyDead;
		GameController controller = GameController.SharedController ();
		Controller.UpdateCurrency (value);
		Controller.UpdateKills (controller.GetEnemyTypeNumber (type));
		controller.UpdateData (value, type, extra);
		controller.RefillEnergy ();

		// Only a boss's first death unlocks it, and the game is won once all five bosses are
		// unlocked.
		if (isBoss && !Controller.IsBossUnlocked (type)) {
			Controller.UnlockBoss (type);
			controller.ShowBossAlert ();
			if (Controller.IsSnakeBossUnlocked () && Controller.IsBatBossUnlocked () && Controller.IsBearBossUnlocked () &&
			    Controller.IsHorseBossUnlocked () && Controller.IsWolfBossUnlocked ()) {
				controller.ShowGameWonAlert ();
			}
		}
		Remove ();
	}

	public void Remove () {
		GameController.SharedController ().ReduceEnemies (this);
		Destroy (gameObject);
	}
}
