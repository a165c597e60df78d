/*
 * Shows a message panel by setting its label and activating it; Menu checks its active flag to
 * block panel moves.
 */
using UnityEngine;

public class Popup : MonoBehaviour {

	public UILabel messageLabel;

	// Use this for initialization
	void Start () {
	
	}

	public void Init(string text)
	{
		messageLabel.text = text;

		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public bool IsPopupActive()
	{
		return gameObject.activeSelf;
	}
}
