/*
 * Moves an effect along a quadratic Bezier curve from its start to its end position, bent by a
 * control point at an offset from the start. Init picks that offset: a random direction and
 * distance, or the offset given to SetTopOfBezier for CUSTOM. Run calls Init, so SetOffset and
 * SetTopOfBezier must come before Run. OnDisable restores the random mode and the default range,
 * so an instance returned to the pool carries no earlier settings.
 */
using UnityEngine;
using System;

public class BezierEffectScript : EffectScript
{
    public float offsetMin = 2.5f;
    public float offsetMax = 5;

    public BezierDirection bezierDirection;

    Vector3 topOfBeizer;

    private void OnDisable()
    {
        // Init replaces RANDOM with a concrete direction, so without this reset a reused instance
        // would keep the earlier direction.
        bezierDirection = BezierDirection.RANDOM;
        offsetMin = 2.5f;
        offsetMax = 5;
    }
    
    public BezierEffectScript SetOffset(float min,float max)
    {
        offsetMin = min;
        offsetMax = max;

        return this;
    }

    /// <summary>
    /// The value is an offset added to the start position, not an absolute point.
    /// </summary>
    public BezierEffectScript SetTopOfBezier(Vector3 top)
    {
        bezierDirection = BezierDirection.CUSTOM;
        topOfBeizer = top;

        return this;
    }

    public override void Init()
    {
        base.Init();

        if(bezierDirection == BezierDirection.RANDOM)
        {
            // The integer Range excludes its maximum, so this gives 1 to 4, cast to the enum.
            bezierDirection = (BezierDirection)(UnityEngine.Random.Range(1, 5));
        }

        switch(bezierDirection)
        {
            case BezierDirection.UP:
                topOfBeizer = Vector3.up * UnityEngine.Random.Range(offsetMin, offsetMax);
                break;
            case BezierDirection.DOWN:
                topOfBeizer = Vector3.down * UnityEngine.Random.Range(offsetMin, offsetMax);
                break;
            case BezierDirection.LEFT:
                topOfBeizer = Vector3.left * UnityEngine.Random.Range(offsetMin, offsetMax);
                break;
            case BezierDirection.RIGHT:
                topOfBeizer = Vector3.right * UnityEngine.Random.Range(offsetMin, offsetMax);
                break;
            case BezierDirection.CUSTOM:
                break;
            default:
                topOfBeizer = Vector3.up;
                break;
        }
    }

    public override void UpdatePosition(float delta)
    {
        if(space == Space.World)
        {
            // The control point is the start plus the offset, so the curve peaks on the side of
            // the start that the offset points to.
            transform.position = CalculateQuadraticBezierPoint(delta, fromData.position, fromData.position + topOfBeizer, toData.position);
        }
        else
        {
            transform.localPosition = CalculateQuadraticBezierPoint(delta, fromData.position, fromData.position + topOfBeizer, toData.position);
        }
    }

    /// <summary>
    /// Computes (1-t)^2*p0 + 2(1-t)t*p1 + t^2*p2. For example, t = 0.5 gives 0.25*p0 + 0.5*p1 +
    /// 0.25*p2.
    /// </summary>
    private Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        float tt = t * t;

        
        Vector3 p = u * u * p0;
        p += 2 * u * t * p1;
        p += tt * p2;

        // From t 0.99 onward, a point still more than 0.05 from the end is snapped onto p2.
        if(Vector3.Magnitude(p - p2) > 0.05f && t >= 0.99f)
        {
            p = p2;
        }

        return p;
    }
}
