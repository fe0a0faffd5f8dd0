/*
 * Stand-in for Vehicle Framework's SmashTools library (not served by any registry): the curve that
 * a def's XML fills with (x, y) points.
 */
using System.Collections.Generic;

namespace SmashTools;

public class LinearCurve
{
    public List<(float x, float y)> points = [];

    // Interpolates between the two points around x and keeps the end value past either end.
    public float Evaluate(float x)
    {
        if (x <= points[0].x)
            return points[0].y;
        for (int i = 1; i < points.Count; i++)
        {
            var (x1, y1) = points[i];
            if (x <= x1)
            {
                var (x0, y0) = points[i - 1];
                return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
            }
        }
        return points[^1].y;
    }
}
