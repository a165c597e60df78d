/*
 * When the player enters, provokes the creator place's enemies and disables this sphere collider
 * so it stops triggering.
 */
using UnityEngine;

public class EnemyTrigger : MonoBehaviour {

	//PUBLIC
	public EnemyCreatorPlace creatorPlace;
	public Constants.EnemyTriggerType type;

	//FUNCTIONS
	void Start () {
	
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag ("Player")) {

			if (type == Constants.EnemyTriggerType.kEnemyTriggerSmall) {
				creatorPlace.ProvokeSmallEnemies ();

			} else {
				// Every non-small type provokes the big enemy.
				creatorPlace.ProvokeBigEnemy ();
			}

			GetComponent<SphereCollider>().enabled = false;

		}
	}
}
