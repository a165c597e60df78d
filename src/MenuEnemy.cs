/*
 * Sets the speed of this enemy's run animation at start; Run cross-fades into it and starts
 * hoMove.
 */
using UnityEngine;

public class MenuEnemy : MonoBehaviour {

	public string runAnimName;
	public float runAnimSpeed = 1f;

	// Use this for initialization
	void Start () {
		animation[runAnimName].speed = runAnimSpeed;
	}

	public void Run()
	{
		animation.CrossFade(runAnimName);
		gameObject.GetComponent<hoMove>().StartMove();
	}
}
