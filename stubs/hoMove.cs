// Stand-in for the hoMove waypoint mover: StartMove moves the object along its waypoints at its speed.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Vector3[] waypoints = new Vector3[0];
    public float speed = 5f;
    int next = -1;

    public void StartMove() { next = 0; }

    void Update()
    {
        if (next < 0 || next >= waypoints.Length)
            return;
        transform.position = Vector3.MoveTowards(transform.position, waypoints[next], speed * Time.deltaTime);
        if (transform.position == waypoints[next])
            next++;
    }
}
