using UnityEngine;
using System.Collections;

/// <summary>
/// The hunter: moves by the joystick, attacks the nearest enemy in reach, calls the family for
/// help and starts the hunt once the camera's fly-in ends.
/// </summary>
public class KTPlayer : MonoBehaviour {
	public float walkSpeed = 3.0f;
	public float runSpeed = 6.0f;
	public float reach = 3.0f;
	public float startingSoundDelay = 0.5f;

	private Constants.PlayerState state = Constants.PlayerState.kPlayerIdle;

	public Constants.PlayerState State {
		get { return state; }
	}

	/// <summary>
	/// Moves along the joystick's direction on the ground, faster with each speed point.
	/// </summary>
	public void Move (Vector2 direction, Constants.PlayerState newState) {
		if (state == Constants.PlayerState.kPlayerDead) {
			return;
		}
		state = newState;

		Vector3 move = new Vector3 (direction.x, 0, direction.y);
		if (newState != Constants.PlayerState.kPlayerIdle && move != Vector3.zero) {
			float speed = newState == Constants.PlayerState.kPlayerRunning ? runSpeed : walkSpeed;
			transform.rotation = Quaternion.LookRotation (move);
			transform.position += move.normalized * speed * (1 + Controller.GetSpeedPoints () / 10.0f) * Time.deltaTime;
		}
	}

	public void Attack () {
		if (state == Constants.PlayerState.kPlayerDead) {
			return;
		}
		state = Constants.PlayerState.kPlayerAttacking;

		Enemy enemy = NearestEnemy ();
		if (enemy != null && Vector3.Distance (enemy.transform.position, transform.position) <= reach) {
			enemy.TakeDamage (Controller.GetStrengthPoints ());
		}
	}

	Enemy NearestEnemy () {
		Enemy nearest = null;
		foreach (Enemy enemy in FindObjectsOfType<Enemy> ()) {
			if (enemy.state != Constants.EnemyState.kEnemyDead && (nearest == null ||
			    Vector3.Distance (enemy.transform.position, transform.position) < Vector3.Distance (nearest.transform.position, transform.position))) {
				nearest = enemy;
			}
		}
		return nearest;
	}

	/// <summary>
	/// The player's body becomes the ragdoll the camera follows.
	/// </summary>
	public void Die () {
		state = Constants.PlayerState.kPlayerDead;
		Camera.main.GetComponent<KTCamera> ().SetupForRagdoll (transform);
	}

	/// <summary>
	/// At a won end the camera turns round the player.
	/// </summary>
	public void BecomeIdle (bool isGameWon) {
		state = Constants.PlayerState.kPlayerIdle;
		if (isGameWon) {
			Camera.main.GetComponent<KTCamera> ().RotateEndCamera ();
		}
	}

	public Constants.HelpState CallFamilyMembers () {
		GameController controller = GameController.SharedController ();
		FamilyMember[] members = { controller.dayFamilyMember, controller.nightFamilyMember };

		bool hasFamily = false;
		foreach (FamilyMember member in members) {
			hasFamily |= CanHelp (member);
		}
		if (!hasFamily) {
			return Constants.HelpState.kHelpNoFamily;
		}

		Enemy enemy = NearestEnemy ();
		if (enemy == null) {
			return Constants.HelpState.kHelpNoEnemy;
		}

		foreach (FamilyMember member in members) {
			if (CanHelp (member)) {
				member.Help (enemy);
			}
		}
		return Constants.HelpState.kHelpOn;
	}

	bool CanHelp (FamilyMember member) {
		return Controller.IsFamilyMemberUnlocked (member.familyNumber) && member.gameObject.activeInHierarchy;
	}

	public IEnumerator PlayStartingSound () {
		yield return new WaitForSeconds (startingSoundDelay);
		audio.Play ();
	}

	public void CameraRotationComplete () {
		GameController.SharedController ().CallEnemyGenerator ();
	}
}
