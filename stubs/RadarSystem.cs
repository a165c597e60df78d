// Stand-in for the RadarSystem asset: an empty behaviour; the scripts only enable it.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
