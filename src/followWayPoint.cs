using UnityEngine;

/// <summary>
/// Drives the cop car round its waypoints. hi, its velocity, is aimed only when a waypoint is
/// reached, so once finishCollision zeroes it the car stays.
/// </summary>
public class followWayPoint : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 5f;
    public Vector3 hi;
    int current;

    void Start()
    {
        hi = (waypoints[current].position - transform.position).normalized * speed;
    }

    void Update()
    {
        Vector3 step = hi * Time.deltaTime;
        Vector3 left = waypoints[current].position - transform.position;
        if (step.sqrMagnitude < left.sqrMagnitude)
        {
            transform.position = transform.position + step;
            return;
        }
        // The waypoint is reached on this frame: aim at the next one.
        transform.position = waypoints[current].position;
        current = (current + 1) % waypoints.Length;
        hi = (waypoints[current].position - transform.position).normalized * speed;
    }
}
