// Stand-in for the SmoothFollow camera script: an empty behaviour; the scripts only enable it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
}
