using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns provoked enemies at random points of the terrain every interval, up to maxEnemies alive.
/// </summary>
public class EnemyGenerator : MonoBehaviour {
	public Enemy[] prefabs;
	public int maxEnemies = 3;
	public float interval = 1.0f;
	public List<Enemy> enemies = new List<Enemy> ();

	private Constants.ExtraType extra;
	private int extraCount;
	private Constants.EnemyType parent;

	/// <summary>
	/// The parent type spawns when set, else the battle's type in battles, else any type.
	/// The first extraCount enemies carry the extra.
	/// </summary>
	public void Init (Constants.ExtraType extra, int extraCount, Constants.EnemyType parent) {
		this.extra = extra;
		this.extraCount = extraCount;
		this.parent = parent;
		InvokeRepeating ("Generate", interval, interval);
	}

	void Generate () {
		if (enemies.Count >= maxEnemies) {
			return;
		}

		Constants.EnemyType type = parent;
		if (type == Constants.EnemyType.kEnemyNone) {
			type = Controller.GetGameType () == Constants.GameType.kGameTypeBattles ? Controller.GetBattleType () : (Constants.EnemyType)Random.Range (1, 10);
		}

		GameController controller = GameController.SharedController ();
		Vector3 position = new Vector3 (Random.Range (-controller.maxTerrainXPos, controller.maxTerrainXPos), 0,
		                                Random.Range (-controller.maxTerrainZPos, controller.maxTerrainZPos));
		foreach (Enemy prefab in prefabs) {
			if (prefab.type == type) {
				Enemy enemy = ((GameObject)Instantiate (prefab.gameObject, position, Quaternion.identity)).GetComponent<Enemy> ();
				enemy.gameObject.SetActive (true);
				if (extraCount > 0) {
					enemy.extra = extra;
					extraCount--;
				}
				enemies.Add (enemy);
				enemy.Provoke ();
			}
		}
	}

	public void StopGeneration () {
		CancelInvoke ("Generate");
	}

	public void ReduceEnemies (Enemy enemy) {
		enemies.Remove (enemy);
	}
}
