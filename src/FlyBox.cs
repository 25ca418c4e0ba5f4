/*
 * Moves the object along six fixed waypoints and deactivates it after the last one. Start fills
 * the waypoints. InitOBJ puts the object back at (3, 1), resets the index and reactivates it, so
 * the flight can play again.
 */
using UnityEngine;

public class FlyBox : MonoBehaviour
{
    public Vector3[] waypoints;
    private Vector3 currPosition;
    public int waypointIndex;

    private Vector3[] data1 = new Vector3[6];

    private Vector3[] data2 = new Vector3[6];

    private float sx = 3;
    private float sy = 2;

    /// <summary>
    /// This distance is moved every frame and isn't scaled by Time.deltaTime, so the flight takes
    /// longer at lower frame rates.
    /// </summary>
    private float speed = 0.015f;

    // Use this for initialization
    private void Start()
    {
        waypoints = new Vector3[6];
        waypoints.SetValue(new Vector3(2f, 0.5f, 0f), 0);
        waypoints.SetValue(new Vector3(1f, 0.7f, 0f), 1);
        waypoints.SetValue(new Vector3(0.5f, 0.5f, 0f), 2);
        waypoints.SetValue(new Vector3(-1f, 0.7f, 0f), 3);
        waypoints.SetValue(new Vector3(-2.5f, 0.5f, 0f), 4);
        waypoints.SetValue(new Vector3(-3f, 0.7f, 0f), 5);
    }

    private void Awake()
    {
        waypointIndex = 0;
    }

    public void InitOBJ()
    {
        transform.position = new Vector3(3f, 1f);
        waypointIndex = 0;
        gameObject.SetActive(true);
    }

    // Update is called once per frame
    private void Update()
    {
        currPosition = transform.position;
        if (waypointIndex < waypoints.Length) {
            transform.position = Vector3.MoveTowards(currPosition, waypoints[waypointIndex], speed);
            // The check uses the position from before this frame's move, so the index advances one
            // frame after the box arrives.
            if (Vector3.Distance(waypoints[waypointIndex], currPosition) == 0f) {
                waypointIndex++;
                if (waypointIndex >= waypoints.Length) {
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
