// Stand-in for PolyNav's agent and obstacle components (global namespace). There is no navigation
// map here, so every goal is reachable and the agent walks its transform in a straight line to
// the goal at maxSpeed on each Update, ignoring obstacles and the avoid/look-ahead settings it holds.
using UnityEngine;

public class PolyNavAgent : MonoBehaviour
{
    public float maxSpeed = 3.5f;
    public float stoppingDistance = 0.1f;
    public float avoidRadius = 0f;
    public float lookAheadDistance = 1f;

    private bool _hasPath;
    private Vector2 _primeGoal;
    private Vector2 _currentVelocity;

    public bool hasPath { get { return _hasPath; } }
    public Vector2 currentVelocity { get { return _currentVelocity; } }
    public Vector2 position { get { return new Vector2(transform.position.x, transform.position.y); } }

    public float remainingDistance
    {
        get { return _hasPath ? Vector2.Distance(position, _primeGoal) : 0f; }
    }

    public bool SetDestination(Vector2 goal)
    {
        _primeGoal = goal;
        _hasPath = Vector2.Distance(position, goal) > stoppingDistance;
        if (!_hasPath)
        {
            _currentVelocity = Vector2.zero;
        }
        return true;
    }

    public void Stop()
    {
        _hasPath = false;
        _currentVelocity = Vector2.zero;
    }

    private void Update()
    {
        if (!_hasPath)
        {
            return;
        }
        Vector2 from = position;
        Vector2 to = Vector2.MoveTowards(from, _primeGoal, maxSpeed * Time.deltaTime);
        _currentVelocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector2.zero;
        transform.position = new Vector3(to.x, to.y, transform.position.z);
        if (Vector2.Distance(to, _primeGoal) <= stoppingDistance)
        {
            Stop();
        }
    }
}

public class PolyNavObstacle : MonoBehaviour
{
}
