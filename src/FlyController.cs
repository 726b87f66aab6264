/*
 * Flies an object along a random looping path around its starting local position. Start builds the
 * waypoints and hands them to a single iTween path move. The move's duration comes from the path
 * length, so the speed stays near rate units per second while the path repeats indefinitely.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlyController : MonoBehaviour
{
    public List<Vector3> waypoints;

    public int rate = 5;
    private Transform mTransform;

    void Awake()
    {
        mTransform = transform;
    }

    void OnEnable()
    {
    }

    void Start()
    {
        AddWayPoints();
        MoveToWaypoint();
    }

    private void AddWayPoints()
    {
        waypoints.Clear();

        Vector3 orinPos = mTransform.localPosition;

        // Ten rounds of seven points give 70 waypoints. Each round starts at the start position,
        // swings through negative x and back over positive x, with z varying between -1 and 5.
        for (int i = 0; i < 10; ++i)
        {

            waypoints.Add(orinPos);

            // Integer Range excludes its maximum, so offsets are whole numbers: -5 to -1 here, and
            // -2 to 1 for y.
            float newX1 = Random.Range(-5, 0);
            float newY1 = Random.Range(-2, 2);
            waypoints.Add(orinPos + new Vector3(newX1, newY1, -1));

            float newX2 = Random.Range(-10, -5);
            float newY2 = Random.Range(-2, 2);
            waypoints.Add(orinPos + new Vector3(newX2, newY2, 0));

            float newX3 = Random.Range(-10, -5);
            float newY3 = Random.Range(-2, 2);
            waypoints.Add(orinPos + new Vector3(newX3, newY3, 1));

            float newX4 = Random.Range(-5, 0);
            float newY4 = Random.Range(-2, 2);
            waypoints.Add(orinPos + new Vector3(newX4, newY4, 3));

            float newX5 = Random.Range(0, 5);
            float newY5 = Random.Range(-2, 2);
            waypoints.Add(orinPos + new Vector3(newX5, newY5, 5));

            float newX6 = Random.Range(0, 5);
            float newY6 = Random.Range(-2, 2);
            waypoints.Add(orinPos + new Vector3(newX6, newY6, 2));
        }
    }

    private void MoveToWaypoint()
    {
        float spentTimeHash = 0;
        for (int i = 0; i < waypoints.Count - 1; i++)
        {
            // Duration is path length divided by rate. For example, a 10-unit segment at rate 5
            // adds 2 seconds.
            spentTimeHash += Vector3.Distance(waypoints[i], waypoints[i + 1]) / rate;
        }

        iTween.MoveTo(
            gameObject,
            iTween.Hash(
                "path", waypoints.ToArray(),
                "time", spentTimeHash,
                "isLocal", true,
                "looktime", 1f,
                "looptype", "loop",
                "easetype", "linear"
                )
            );
    }
}
