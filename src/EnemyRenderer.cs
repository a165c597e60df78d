/*
 * Removes the parent enemy once its renderer leaves every camera's view.
 */
using UnityEngine;

public class EnemyRenderer : MonoBehaviour {

	public Enemy parent;

	void OnBecameInvisible () {
		parent.Remove ();
	}
}
