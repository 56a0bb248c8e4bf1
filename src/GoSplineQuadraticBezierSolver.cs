/*
 * Evaluates one quadratic Bezier segment over the first three nodes, with node 1 as the control
 * point, and can compute a closed-form arc length for such a curve; closing the path does nothing
 * and gizmos draw both control legs in red.
 */
using System.Collections.Generic;
using UnityEngine;


public class GoSplineQuadraticBezierSolver : AbstractGoSplineSolver
{
    public GoSplineQuadraticBezierSolver(List<Vector3> nodes)
    {
        _nodes = nodes;
    }

    #region Finding the length of a curve

    /// <summary>
    /// The derivative is 2(abc[0] + abc[1]·t), so its squared length is A t² + B t + C with the A,
    /// B and C below, and the result integrates the square root of that from 0 to 1.
    /// </summary>
    protected float quadBezierLength( Vector3 startPoint, Vector3 controlPoint, Vector3 endPoint )
    {
        Vector3[] abc = new Vector3[2];
        abc[0] = controlPoint - startPoint;
        abc[1] = startPoint - 2 * controlPoint + endPoint;

        // if control point is exactly between the other two points we have a perfectly straight line
        float length;
        if( abc[1] != Vector3.zero )
        {
            float A = 4 * Vector3.Dot( abc[1], abc[1] );
            float B = 8 * Vector3.Dot( abc[0], abc[1] );
            float C = 4 * Vector3.Dot( abc[0], abc[0] );

            float Sabc = 4 * C * A - B * B;
            float A_B_C = 2 * A + B;
            float A_B_C2 = A + B + C;
            float k0 = 0.25f / A;
            float k1 = Sabc / ( 8 * Mathf.Pow( A, 1.5f ) );
            length = k0 * ( A_B_C * Mathf.Sqrt( A_B_C2 ) - B * Mathf.Sqrt( C ) ) + k1 * ( Mathf.Log( 2 * Mathf.Sqrt( A * A_B_C2 ) + A_B_C ) - Mathf.Log( 2 * Mathf.Sqrt( A * C ) + B ) );
        }
        else
        {
            // With a zero second difference the speed is the constant 2·abc[0]; e.g. start (0,0,0)
            // and control (1,0,0) give length 2.
            length = 2 * abc[0].magnitude;
        }

        return length;
    }

    #endregion


    public override void closePath()
    {
        // no-op
    }

    public override Vector3 getPoint( float t )
    {
        var oneMinusT = 1f - t;
        return oneMinusT * oneMinusT * _nodes[0] + 2 * oneMinusT * t * _nodes[1] + t * t * _nodes[2];
    }


    public override void drawGizmos()
    {
        var aColor = Gizmos.color;

        Gizmos.color = Color.red;
        Gizmos.DrawLine( _nodes[0], _nodes[1] );
        Gizmos.DrawLine( _nodes[1], _nodes[2] );

        Gizmos.color = aColor;
    }
}
