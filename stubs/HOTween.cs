// Stand-in for the HOTween path-following plug-in (hoMove, PathManager and the Holoville.HOTween
// namespace): while it runs, hoMove moves its object along its path's waypoints at a steady speed.
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
	}
}

public class PathManager : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
}

public class hoMove : MonoBehaviour
{
	public PathManager pathContainer;
	public bool onStart;
	public float speed = 10;
	bool running;
	bool paused;
	int next;

	void Start()
	{
		running = onStart;
	}

	public void Pause()
	{
		paused = true;
	}

	public void Resume()
	{
		paused = false;
		running = true;
	}

	void Update()
	{
		if (!running || paused || pathContainer == null || next >= pathContainer.waypoints.Length) return;
		var to = pathContainer.waypoints[next].position - transform.position;
		float step = speed * Time.deltaTime;
		if (to.magnitude <= step) { transform.position = pathContainer.waypoints[next].position; next++; }
		else transform.position = transform.position + to / to.magnitude * step;
	}
}
