using UnityEngine;

/// <summary>
/// Empty behaviour with no effect.
/// </summary>
public class AnchorUpdate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
