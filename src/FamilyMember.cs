using UnityEngine;

/// <summary>
/// A family member waiting in the scene: the player's touch unlocks it, and once unlocked it
/// helps against an enemy.
/// </summary>
public class FamilyMember : MonoBehaviour {
	public int familyNumber;
	public float speed = 6.0f;
	public float reach = 2.0f;
	public int damage = 1;
	public Constants.FamilyMemberState state = Constants.FamilyMemberState.kFamilyMemberIdle;

	private Enemy target;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag ("Player") && !Controller.IsFamilyMemberUnlocked (familyNumber)) {
			Controller.UnlockFamilyMember (familyNumber);
			GameController.SharedController ().ShowFamilyAlert ();
		}
	}

	/// <summary>
	/// Runs to the enemy, strikes it once and runs back to the player.
	/// </summary>
	public void Help (Enemy enemy) {
		target = enemy;
		state = Constants.FamilyMemberState.kFamilyMemberRunning;
	}

	void Update () {
		if (state == Constants.FamilyMemberState.kFamilyMemberRunning) {
			if (target == null || target.state == Constants.EnemyState.kEnemyDead) {
				state = Constants.FamilyMemberState.kFamilyMemberRunningBack;
			} else if (RunTo (target.transform.position)) {
				target.TakeDamage (damage);
				state = Constants.FamilyMemberState.kFamilyMemberRunningBack;
			}
		} else if (state == Constants.FamilyMemberState.kFamilyMemberRunningBack &&
		           RunTo (GameController.SharedController ().player.transform.position)) {
			state = Constants.FamilyMemberState.kFamilyMemberIdle;
		}
	}

	bool RunTo (Vector3 position) {
		transform.LookAt (position);
		transform.position = Vector3.MoveTowards (transform.position, position, speed * Time.deltaTime);
		return Vector3.Distance (transform.position, position) <= reach;
	}
}
