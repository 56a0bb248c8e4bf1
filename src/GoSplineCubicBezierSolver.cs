/*
 * Evaluates one cubic Bezier segment over the first four nodes, with nodes 0 and 3 as endpoints
 * and 1 and 2 as control points, and draws both handles in red as gizmos.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoSplineCubicBezierSolver : AbstractGoSplineSolver
{
    public GoSplineCubicBezierSolver( List<Vector3> nodes )
    {
        _nodes = nodes;
    }


    public override void closePath()
    {}

    public override Vector3 getPoint( float t )
    {
        var oneMinusT = 1f - t;
        // Bernstein form of the cubic; at t=0.5 the four node weights are 1/8, 3/8, 3/8 and 1/8.
        return oneMinusT * oneMinusT * oneMinusT * _nodes[0] + 3 * oneMinusT * oneMinusT * t * _nodes[1] + 3 * oneMinusT * t * t * _nodes[2] + t * t * t * _nodes[3];
    }


    public override void drawGizmos()
    {
        var aColor = Gizmos.color;

        Gizmos.color = Color.red;
        Gizmos.DrawLine( _nodes[0], _nodes[1] );
        Gizmos.DrawLine( _nodes[2], _nodes[3] );

        Gizmos.color = aColor;
    }
}
