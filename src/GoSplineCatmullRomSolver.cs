using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Catmull-Rom spline. The first and last entries of _nodes are end handles that shape the curve
/// but are not passed through.
/// </summary>
public class GoSplineCatmullRomSolver : AbstractGoSplineSolver
{
    public GoSplineCatmullRomSolver( List<Vector3> nodes )
    {
        _nodes = nodes;
    }


    /// <summary>
    /// Replaces the end handles with new ones built from node 0's neighbours, so the loop stays
    /// smooth where it closes.
    /// </summary>
    public override void closePath()
    {
        // the first two and last two elements are handles, not part of the curve
        _nodes.RemoveAt( 0 );
        _nodes.RemoveAt( _nodes.Count - 1 );

        // pretend we have a closed curve
        if( _nodes[0] != _nodes[_nodes.Count - 1] )
            _nodes.Add( _nodes[0] );

        // chart some fake handles
        float dist = Vector3.Distance( _nodes[0], _nodes[1] );  // distance betwen the first two nodes
        float distToLastNode = Vector3.Distance( _nodes[0], _nodes[_nodes.Count-2] );
        float fraction = distToLastNode / Vector3.Distance( _nodes[1], _nodes[0] );
        // The handle lies along nodes[0]→nodes[1], placed distToLastNode from nodes[0]. For
        // example, 2 units to nodes[1] and 6 to the second-last node give fraction 3, so the
        // handle sits 6 units out.
        Vector3 fakeLastNode = _nodes[0] + ((_nodes[1] - _nodes[0]) * fraction);

        fraction = dist / Vector3.Distance( _nodes[_nodes.Count-2], _nodes[0] );
        // This mirrors the previous handle: it points toward the second-last node, at the distance
        // from nodes[0] to nodes[1].
        Vector3 fakeFirstNode = _nodes[0] + ((_nodes[_nodes.Count - 2] - _nodes[0]) * fraction);

        _nodes.Insert( 0, fakeFirstNode );
        _nodes.Add( fakeLastNode );
    }


    public override Vector3 getPoint( float t )
    {
        // find out in which interval we are on the spline
        int numSections = _nodes.Count - 3;
        // Each section needs four consecutive nodes, hence Count - 3. The clamp keeps t = 1 in the
        // last section with u = 1. With 6 nodes, t = 0.5 gives section 1 with u = 0.5.
        int currPt = Mathf.Min( Mathf.FloorToInt( t * (float)numSections ), numSections - 1 );

        // indices
        int p0 = currPt;
        int p1 = p0 + 1;
        int p2 = p1 + 1;
        int p3 = p2 + 1;

        // relative (local) time
        float u = t * (float)numSections - (float)currPt;

        Vector3 a = _nodes[p0];
        Vector3 b = _nodes[p1];
        Vector3 c = _nodes[p2];
        Vector3 d = _nodes[p3];

        // u = 0 yields b and u = 1 yields c.
        return 0.5f * ( ( -a + 3f * b - 3f * c + d ) * ( u * u * u ) + ( 2f * a - 5f * b + 4f * c - d ) * ( u * u ) + ( -a + c ) * u + 2f * b );
    }


    public override void drawGizmos()
    {
        // We need at least 2 nodes to proceed
        if( _nodes.Count < 2 )
            return;

        // draw the faked out handles with a tint
        var oldColor = Gizmos.color;
        Gizmos.color = new Color( 1, 1, 1, 0.3f );

        // Only the two handle segments are drawn.
        Gizmos.DrawLine( _nodes[0], _nodes[1] );
        Gizmos.DrawLine( _nodes[_nodes.Count - 1], _nodes[_nodes.Count - 2] );

        // restore color
        Gizmos.color = oldColor;
    }
}
