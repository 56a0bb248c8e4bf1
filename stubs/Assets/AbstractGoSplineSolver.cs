// Stand-in for the tween library's spline solver base: the nodes and the three methods that
// the game's solvers override.
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractGoSplineSolver
{
	protected List<Vector3> _nodes;

	public abstract void closePath();

	public abstract Vector3 getPoint( float t );

	public abstract void drawGizmos();
}
