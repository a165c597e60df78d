using UnityEngine;

/// <summary>
/// A spot with enemies waiting in the scene; its triggers provoke them.
/// </summary>
public class EnemyCreatorPlace : MonoBehaviour {
	public Enemy[] smallEnemies;
	public Enemy bigEnemy;

	public void ProvokeSmallEnemies () {
		foreach (Enemy enemy in smallEnemies) {
			if (enemy != null) {
				enemy.Provoke ();
			}
		}
	}

	public void ProvokeBigEnemy () {
		if (bigEnemy != null) {
			bigEnemy.Provoke ();
		}
	}
}
