/*
 * Generates a hill block's points once, from Perlin noise fed with each point's predecessor height
 * and a growing amplitude. It then hands the points out in consecutive slices, advancing
 * CurrentCount and CountLeft.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HillGenerator2000 : TerrainBlock
{
    private float previousHeight = 0.0f;

    public int Length;
    [Range(-1, 1)]
    public float Height;
    public float Scale;

    private float octave = 1;

    public float Operator = 0;

    private int pointCount;
    private Vector2[] points;

    void Awake()
    {
        Width = Length;
    }

    public Vector2[] GetVerts(int count, float lastVertexPoint)
    {
        // Built lazily on the first call, so the preceding terrain's lastVertexPoint sets the base
        // height; later calls reuse these points.
        if (points == null)
        {
            Width = Length;
            points = new Vector2[Length];

            CountLeft = points.Length;

            octave = 1;

            for (int i = 0; i < Length; i++)
            {
                points[i] = Noise(i, previousHeight, lastVertexPoint);
                previousHeight = points[i].y;

                // Amplitude grows by 0.1 per point, e.g. 2.0 by the eleventh point.
                octave += 0.1f;
            }
        }

        var verts = new List<Vector2>();

        // Callers must keep CurrentCount plus count within Length.
        for (int i = CurrentCount; i < CurrentCount + count; i++)
        {
            verts.Add(points[i]);
        }

        CountLeft -= count;
        CurrentCount += count;
        return verts.ToArray();
    }

    /// <summary>
    /// Creates a random-looking hill by interpolating between random points
    /// </summary>
    /// <param name="index">Actual location (height to be calculated)</param>
    /// <returns>Point (x, y)</returns>
    Vector2 Noise(float index, float y, float offset)
    {
        // y already includes the offset, so the noise's second coordinate depends on the absolute
        // height.
        float persistence = Scale + y * 2;
        float output = Mathf.PerlinNoise((index + 1) / Scale, y / persistence);
        output *= octave;

        output *= Height;

        return new Vector2(index, output + offset);
    }
}
