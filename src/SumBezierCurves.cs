/*
 * Turns a hierarchy of marker objects into LeanTween bezier paths. The world positions of all
 * grandchildren, in child and then grandchild order, become the points. The offset variants shift
 * the first or last point before the path is built.
 */
using System.Collections.Generic;
using UnityEngine;

public class SumBezierCurves : MonoBehaviour
{
    /// <summary>
    /// The list is rebuilt from scratch on every Get call, so offsets never build up across calls.
    /// </summary>
    internal List<Vector3> positions = new List<Vector3>();

    private LTBezierPath bezierPath;


    public LTBezierPath GetBezierCurvePath()
    {
        CalculatePositionsList();
        bezierPath = new LTBezierPath(positions.ToArray()); // Define the path with control points
        return bezierPath;
    }

      public LTBezierPath GetBezierCurvePathWithStartOffset(Vector3 offset)
    {
        CalculatePositionsList();
        // At least one grandchild is required, because an empty list makes this index throw.
        positions[0] += offset;
        bezierPath = new LTBezierPath(positions.ToArray()); // Define the path with control points
        return bezierPath;
    }

        public LTBezierPath GetBezierCurvePathWithEndOffset(Vector3 offset)
    {
        CalculatePositionsList();
        positions[positions.Count - 1] += offset;
        bezierPath = new LTBezierPath(positions.ToArray()); // Define the path with control points
        return bezierPath;
    }

    public LTBezierPath GetBezierCurvePathWithStartAndEndOffset(Vector3 startOffset, Vector3 endOffset)
    {
        CalculatePositionsList();
        positions[0] += startOffset;
        positions[positions.Count - 1] += endOffset;
        bezierPath = new LTBezierPath(positions.ToArray()); // Define the path with control points
        return bezierPath;
    }

    private void CalculatePositionsList()
    {
        // Clearing first keeps the points from earlier calls out of the new path.
        positions.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            for (int ii = 0; ii < transform.GetChild(i).childCount; ii++)
            {
                positions.Add(transform.GetChild(i).GetChild(ii).position);
            }
        }
    }
}
