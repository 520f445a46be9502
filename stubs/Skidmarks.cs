// Stand-in for the free Skidmarks script: keeps the points of the marks it is given instead of building a mesh.
using System.Collections.Generic;
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
    public readonly List<Vector3> marks = new List<Vector3>();

    // Returns the new mark's index, to be passed back as lastIndex for the next segment; -1 when intensity < 0.
    public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
    {
        if (intensity < 0f) return -1;
        marks.Add(pos);
        return marks.Count - 1;
    }
}
