/*
 * Shows only the family member objects that the Controller reports as unlocked.
 */
using UnityEngine;

public class FamilyPanel : MonoBehaviour {

	//PUBLIC
	public GameObject[] familyMembers;
	
	//FUNCTIONS
	void Start () {
	}
	
	public void CheckForVisibleMembers () {
		for (int i = 0; i < familyMembers.Length; i++) {
			// Unlock numbers start at 1, so index 0 checks member 1.
			familyMembers[i].SetActive(Controller.IsFamilyMemberUnlocked(i+1));

		}
	}
}
