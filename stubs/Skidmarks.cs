// Stand-in for the free Skidmarks script: keeps the marks it is given instead of building a mesh.
using System.Collections.Generic;
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
    public class Mark
    {
        public Vector3 pos;
        public Vector3 normal;
        public float intensity;
        public int lastIndex;
    }

    public readonly List<Mark> marks = new List<Mark>();

    // Returns the new mark's index, to be passed back as lastIndex for the next segment; -1 when intensity < 0.
    public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
    {
        if (intensity > 1f) intensity = 1f;
        if (intensity < 0f) return -1;
        marks.Add(new Mark { pos = pos, normal = normal, intensity = intensity, lastIndex = lastIndex });
        return marks.Count - 1;
    }
}
