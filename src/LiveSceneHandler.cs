/*
 * On start, activates the object at Controller's current combination index, then has Controller
 * update that value.
 */
using UnityEngine;

public class LiveSceneHandler : MonoBehaviour {
    public GameObject[] liveCombinations;

    void Start()
    {
        int combinationIndex = Controller.GetCombinationValue();
        liveCombinations[combinationIndex].SetActive(true);
        Controller.UpdateCombinationValue();
    }
}
